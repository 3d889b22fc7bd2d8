/*
 * Supplies reel stops while the reels roll, in the base game or in free games. It chooses between
 * a saved recovery draw and a fresh draw from the math service. Recovered stops are copied into
 * the matching history's rng, and a recovered base draw is announced with GET_REEL_RNG. Each fresh
 * free spin raises the played free-game count and announces PLAY_ONE_FREE_GAME. Outside
 * REEL_ROLLING nothing is drawn, but hitAllReelStop is still cleared.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;

public class GetReelRNGCommand : EventCommand
{

	[Inject]
	public IMathService mathService{ get; set; }

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IBaseGameHistory baseHistory{get;set;}

	[Inject]
	public IFreeGameHistory freeHistory{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState{ get; set; }

	[Inject]
	public IBaseGameRecovery baseRecovery{ get; set; }

	[Inject]
	public IPlatFormService plat{ get; set; }

	[Inject]
	public ILogService log{ get; set; }


	public override void Execute ()
	{
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME && state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
			
			// A recovery draw is taken either from the recovery flag or from an explicit
			// RECOVERY_TAKE_RNG event, once the saved round has its stops (else they are asked again).
			if ((recoveryState.needRecovery || evt.type.ToString().Equals(GamesEvent.GameEvents.RECOVERY_TAKE_RNG.ToString())) && baseRecovery.haveRng) {

				mathService.getRecoveryReelRNG ();

				baseHistory.rng = rng.baseGameRNG;

				// The saved stops stand for the server's reply (OnlineWebSocket.getRNG).
				dispatcher.Dispatch (ReelEvent.ReelEvents.GET_REEL_RNG);



			} else {

				mathService.getReelRNG ();

			}
		} else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME && state.currentState == GamesEvent.GameStates.REEL_ROLLING) {
			
			if (recoveryState.needRecovery) {

				mathService.getFreeRecoveryReelRNG ();

				// The free recovery path also reads baseGameRNG. Unlike the base path, it needs no
				// haveRng check and takes no explicit event.
				freeHistory.rng = rng.baseGameRNG;

			} else {
				// alreadyPlayFreeTimes is raised only on a fresh free spin, never on a recovered
				// one.
				rng.alreadyPlayFreeTimes++;

				mathService.getReelRNG ();

				dispatcher.Dispatch (GamesEvent.GameEvents.PLAY_ONE_FREE_GAME);

			}

		}
		rng.hitAllReelStop = false;
	
	}

}
