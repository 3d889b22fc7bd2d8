// The base-game recovery states ReelMediatorV4 reads.
/// <summary>
/// Compared with IRecoveryGameState.currentState: STARTROLLING is a round whose RNG is drawn again
/// (RecoveryState.idle), HOLD one whose reels stay at the restored stops (RecoveryState.takeRNG).
/// </summary>
public enum BaseGameState
{
	STARTROLLING = (int)RecoveryState.idle,
	HOLD = (int)RecoveryState.takeRNG
}
