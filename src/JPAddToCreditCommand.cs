/*
 * Credits one shown jackpot hit in the JACKPOT state. It then moves on to the next queued hit or,
 * with the queue empty, signals that the jackpot display is done.
 */
using System;
using System.Linq;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class JPAddToCreditCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set;}

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IJPPoolsData jpPools{ get; set; }

	public override void Execute ()
	{
		if (state.currentState == GamesEvent.GameStates.JACKPOT) {
			// PoolAmt is read from currentShowHit, so a hit must be set when this runs in JACKPOT;
			// the sum is rounded to 4 places.
			game.cash = Math.Round(game.cash + Convert.ToDouble(jpPools.currentShowHit.PoolAmt),4);
			// Rounding before Floor matters: 0.3 / 0.1 gives 2.9999999999999996, which rounds to
			// 3, so credit is 3 and not 2.
			game.credit = Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom,3),4)));
			jpPools.currentShowHit = null;
			jpPools.showingHitJp = false;
			if (jpPools.hitJPQueue.Count () > 0) {
				jpPools.currentShowHit = (GameWebSocketServer.ServerRequestJackpotHit)jpPools.hitJPQueue.Dequeue ();
				jpPools.showingHitJp = false;
			} else {
				dispatcher.Dispatch (GamesEvent.GameEvents.SHOW_HIT_JP_DONE_CHANGE_STATE);
			}
		}
	}
}
