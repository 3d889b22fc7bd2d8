/*
 * Disposes the websocket, the log service and the platform service in that order, even when the
 * start-up connected neither the log nor the websocket.
 */
using strange.extensions.command.impl;

/// <summary>
/// PROGRAM_DESTROY: closes what the start opened.
/// </summary>
public class StopCommand : EventCommand
{
    [Inject]
    public IWebSocket websocket { get; set; }

    [Inject]
    public ILogService log { get; set; }

    [Inject]
    public IPlatFormService plat { get; set; }

    public override void Execute()
    {
        websocket.Dispose();
        log.Dispose();
        plat.Dispose();
    }
}
