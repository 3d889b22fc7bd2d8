/*
 * Runs one gamble round as a retained command. Execute either restores recovered cards or, in the
 * GAMBLE scene, spends one gamble chance, books the stake on the meters, saves the GAMBLEING stage
 * and asks for the card. It then waits for GAMBLE_ON_SELECT, turns the pick into a colour, asks
 * the math service for the result and waits again for ON_GET_GAMBLE_WIN_RESULT. The result handler
 * doubles or clears the running gamble amount, writes history and the SHOW_RESULT stage, and
 * releases the command.
 */
using System;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;

public class GetGambleRNGCommand : EventCommand
{

	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set;}

	[Inject]
	public IMathService mathService{ get; set; }

	[Inject]
	public IGameState state{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IGambleGameHistory gambleHistory{ get; set; }

	[Inject]
	public IRecoveryGameState recoveryState{ get; set; }

	[Inject]
	public IBaseGameRecovery baseRecovery{ get; set; }

	[Inject]
	public IGambleRecovery gambleRecovery{ get; set; }

	[Inject]
	public IPlatFormService plat{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	public override void Execute ()
	{
		// The recovery path does not decrement gambleTimesLimit, write meters or save a stage; it
		// only restores the cards and then waits for the same pick.
		if (recoveryState.needRecovery) {
			dispatcher.AddListener (ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT, onSelect);
			mathService.setRecoveryGambleCards ();
			// Retain keeps the command alive across the two events, and Release comes only in
			// onGetGambleWinResult. If neither branch runs, the command ends at once with no
			// listener added.
			Retain ();
		} else if (state.currentScene == GamesEvent.GameScenes.GAMBLE) {
			game.gambleTimesLimit--;
			// The stake of the round is its bet; the round is saved waiting for the colour.
			plat.saveMetersByFieldName(Math.Round(rng.sumGambleAmount * Math.Round(game.denom, 3), 4), "GamebleBetCredit");
			plat.saveMetersByFieldName(1, "GamebleBetTimes");
			save (GamesEvent.GambleEvents.GAMBLEING);
			dispatcher.AddListener (ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT, onSelect);
			dispatcher.Dispatch (GamesEvent.GameEvents.ON_GET_GAMBLE_POKER);
			Retain ();
		}

	}

	private void onSelect(IEvent evt){
		bool isBlack;
		// Only the exact string "red" picks red; any other data, including other casing, counts as
		// black.
		if (evt.data.ToString().Equals("red"))
			{
				isBlack = false;
			} else
			{
				isBlack = true;
			}
		mathService.getGambleResult(isBlack);
		dispatcher.AddListener (GamesEvent.GameEvents.ON_GET_GAMBLE_WIN_RESULT, onGetGambleWinResult);
		// The select listener is removed after the first pick, so one round takes one choice.
		dispatcher.RemoveListener (ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT, onSelect);
	}

	private void onGetGambleWinResult(){
		dispatcher.RemoveListener (GamesEvent.GameEvents.ON_GET_GAMBLE_WIN_RESULT, onGetGambleWinResult);

		rng.pokerHistory.Add(rng.gamblePokerColor[0]);

		// With 11 entries, 11 % 10 = 1, so the oldest card is dropped and the last ten remain.
		if(rng.pokerHistory.Count>10)
		{
			rng.pokerHistory.RemoveRange(0,rng.pokerHistory.Count%10);
		}
				
		if (rng.gambleResult) {
			// A win doubles the stake carried into the next round, e.g. 4 becomes 8. A loss zeroes
			// both the live sums and the recovery sums.
			rng.sumGambleAmount*= 2;

		} else {
			rng.sumWinAmount=rng.sumGambleAmount=0;

			baseRecovery.sumGambleAmount = baseRecovery.sumWinAmount=baseRecovery.sumFreeWinAmount=0;
		}

		gambleHistory.gambleResult = rng.gambleResult;
		gambleHistory.cardColor = (byte)rng.gamblePokerColor[0];
		plat.saveGambleHistory (gambleHistory);
		save (GamesEvent.GambleEvents.SHOW_RESULT);
		Release ();
	}

	// The gamble record at its stage, then the base record, which keeps the flow state.
	private void save (GamesEvent.GambleEvents stage)
	{
		// The stage is set before the dispatches so that the saved gamble record carries it.
		gambleRecovery.gambleState = (int)stage;
		dispatcher.Dispatch (GamesEvent.RecoveryEvents.SAVE_GAMBLE_DATA);
		dispatcher.Dispatch (GamesEvent.RecoveryEvents.SAVE_BASE_DATA);
	}





}
