using strange.extensions.command.impl;
using static LineEvent;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Sets fixed reel stops on the math service from evt.data.
/// </summary>
public class AwardReelRNGCommand : EventCommand
{
    [Inject]
    public IMathService mathService { get; set; }
    [Inject]
    public IMathStrips strips { get; set; }

    public override void Execute()
    {
        uint[] reelRng = (uint[])evt.data;

        for (int i = 0; i < reelRng.Length; i++)
        {
            uint[] currentStrip = strips.getBaseGameStripByReelNum(i);
            // A stop past its strip's end leaves award mode as it was. Award mode is set only if
            // every reel's stop fits its strip.
            if (reelRng[i] >= currentStrip.Length)
            {
                return;
            }
        }
        mathService.awardRng = reelRng;
        mathService.awardModeOn = true;
    }
}
