// The scene kept in IRecoveryGameState.currentScene (an int).
/// <summary>
/// Same numbers as GamesEvent.GameScenes, which other readers compare the same int with.
/// </summary>
public enum ScenesType
{
	BaseGame = (int)GamesEvent.GameScenes.BASE_GAME,
	SelectGame = (int)GamesEvent.GameScenes.FREE_GAME_SELECT,
	FreeGame = (int)GamesEvent.GameScenes.FREE_GAME,
	GambleGame = (int)GamesEvent.GameScenes.GAMBLE
}
