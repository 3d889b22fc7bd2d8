// The gamble stage kept in IGambleRecovery.gambleState (an int).
/// <summary>
/// betMusicStage is stage 1 of the gamble mediators (round started, waiting for the colour), the same
/// number as GamesEvent.GambleEvents.GAMBLEING.
/// </summary>
public enum GambleState
{
	betMusicStage = (int)GamesEvent.GambleEvents.GAMBLEING
}
