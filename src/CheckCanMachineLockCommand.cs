/*
 * Queues the event's server lock command in systemobj.serverLockCommands. CheckCanSpinCommand
 * dequeues it when a base game spin is requested while machineWantLock is set.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using LitJson;

public class CheckCanMachineLockCommand : EventCommand
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }

    [Inject]
    public IGameState state { get; set; }

	[Inject]
	public ISystemObj systemobj {get;set;}

	[Inject]
	public IWebSocket webSocket{get;set;}

    public override void Execute()
    {
		systemobj.serverLockCommands.Enqueue(evt.data);

    }
}
