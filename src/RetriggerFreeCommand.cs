/*
 * Adds a retrigger's extra spins to the selected free-spin total. It keeps the old total in
 * currentFreeSpinTimes and caps the new one at freegameTimesLimit, then saves free-game data and
 * announces the added spins.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
public class RetriggerFreeCommand : EventCommand
{

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	public override void Execute ()
	{
		rng.currentFreeSpinTimes = rng.freeSpinTimes[rng.freeSpinTimeSelect];
		rng.freeSpinTimes [rng.freeSpinTimeSelect] += rng.retriggerBase;

		// E.g. total 10, retriggerBase 5, limit 12: currentFreeSpinTimes becomes 10 and the total
		// becomes 12, not 15.
		if (rng.freeSpinTimes [rng.freeSpinTimeSelect] > game.freegameTimesLimit) {
			rng.freeSpinTimes [rng.freeSpinTimeSelect] = Convert.ToInt32(game.freegameTimesLimit);
		}

		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_FREE_DATA);
		dispatcher.Dispatch(GamesEvent.GameEvents.ADD_RETRIGGER_TIMES);
	}
}
