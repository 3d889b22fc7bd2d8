using strange.extensions.command.impl;

/// <summary>
/// Sets up a new gamble from the base-game win before the gamble scene loads: the full number of
/// rounds, and the win as the amount each won round doubles.
/// </summary>
public class BeforeGambleCommand : EventCommand
{
	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	[Inject]
	public IRecoveryGameState recoveryState { get; set; }

	[Inject]
	public IGambleRecovery gambleRecovery { get; set; }

	public override void Execute()
	{
		// GetGambleRNGCommand counts the rounds down; SaveGambleBackBaseRecoveryCommand reads
		// gambleTimesLimit < gambleMaxTimesLimit as "a round was played".
		game.gambleTimesLimit = game.gambleMaxTimesLimit;
		rng.inGambleSumWinAmount = rng.sumGambleAmount = rng.sumWinAmount;
		// Saved as entered: the base record keeps the win, the gamble record its stage.
		recoveryState.currentScene = (int)ScenesType.GambleGame;
		gambleRecovery.gambleState = (int)GamesEvent.GambleEvents.INIT;
		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_GAMBLE_DATA);
		dispatcher.Dispatch(GamesEvent.RecoveryEvents.SAVE_BASE_DATA);
	}
}
