/*
 * Counts reel-stop notifications and, when the count reaches the reel column count, dispatches the
 * all-stopped, before-show-win and show-win-line events in that order.
 */
using UnityEngine;
using LitJson;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class GemReelStopedCommand : ReelStopedCommand
{
	public override void Execute()
	{
		mathRng.reelStopedCount++;
		// Equality, so the three events fire once, on the last stop; the counter is not reset
		// here.
		if (mathRng.reelStopedCount == strips.reelXCount)
		{
			dispatcher.Dispatch(GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED);
			dispatcher.Dispatch(ReelEvent.ReelEvents.BEFORE_SHOW_WIN);
			dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
		}
	}
}
