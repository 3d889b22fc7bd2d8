// The round's state kept in IRecoveryGameState.currentState (an int).
/// <summary>
/// Numbers of GamesEvent.GameStates, since InitRecoveryDataCommand casts the int back to that state.
/// idle: the round is charged and its reels roll, so a restart replays its saved stops, or asks for
/// them again when the server's reply was not in (GetReelRNGCommand draws only in REEL_ROLLING).
/// takeRNG: the RNG was taken and the game is back to idle, the same value OpenCreditCommand saves
/// (ReSelectReelCommand acts only in GAME_IDLE).
/// </summary>
public enum RecoveryState
{
	idle = (int)GamesEvent.GameStates.REEL_ROLLING,
	takeRNG = (int)GamesEvent.GameStates.GAME_IDLE
}
