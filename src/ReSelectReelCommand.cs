/*
 * While the game is idle and not already on the largest line count, picks the largest line count
 * whose bet the current credit can cover and applies it.
 */
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using UnityEngine;
public class ReSelectReelCommand : EventCommand
{

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IBaseGameHistory baseHistory{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState{ get; set; }

	[Inject]
	public IBaseGameRecovery baseRecovery{ get; set; }

	[Inject]
	public IPlatFormService plat{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IFunctionSetting functionSet{ get; set; }

	[Inject]
	public IGameState state{ get; set; }

	int newBet;
	bool haveRs;
	public override void Execute ()
	{
		if (game.lineIndex < game.lineList.Length - 1)
		{
			if(state.currentState == GamesEvent.GameStates.GAME_IDLE)
			{
				// Scans from the largest line count down and stops at the first that fits. E.g.
				// bet 5, lines {1, 9, 25}, credit 100: 125 is too much, 45 fits, so the result is
				// 9 lines and a bet of 45. The pick can be below the current line count.
				for (int i = game.lineList.Length - 1; i >= 0; i--) {

					newBet = game.betList [game.betIndex] * game.lineList [i];
					if (game.credit >= newBet) {
						game.lineIndex = (byte)i;
						haveRs = true;
						break;
					}
				}
				// If no count fits, haveRs stays unset and line and bet are left as they were.
				if (haveRs) {
					game.line = game.lineList [game.lineIndex];
					game.bet = game.betList [game.betIndex] * game.line;
					dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_LINE);
					dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_BET);

				}
			}
		}
	}
}
