/*
 * Counts reel stops. Only on the stop that makes the count equal the number of reels (the fifth of
 * five, say) does it announce that all reels stopped and then start the win-line display.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;

public class ReelStopedCommand : EventCommand
{

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IMathStrips strips{ get; set; }

	[Inject]
	public IMathRNG mathRng{ get; set; }

	public override void Execute ()
	{
		mathRng.reelStopedCount++;	
		if (mathRng.reelStopedCount == strips.reelXCount)
		{
			dispatcher.Dispatch(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED);
			dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
		}
	}
}
