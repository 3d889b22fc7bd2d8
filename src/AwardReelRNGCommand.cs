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
            // A stop past its strip's end halts the loop. Award mode is set only if reel 0's stop
            // fits its strip.
            if (reelRng[i] >= currentStrip.Length)
            {
                break;
            }
            mathService.awardRng = reelRng;
            mathService.awardModeOn = true;
        }
    }
}
