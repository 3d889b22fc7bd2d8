/// <summary>
/// Math engine access: demo and award mode settings, a connect call, getters for base, free and
/// recovery reel RNGs, free-spin multipliers and times, gamble cards and result, and history win
/// lookups by table, line and RNG array.
/// </summary>
public interface IMathService
{
    bool demoModeOn { get; set; }
    bool awardModeOn { get; set; }
    string demoModeType { get; set; }
    uint[] awardRng { get; set; }

	void connect();

	uint[] getReelRNG();
	uint[] getRecoveryReelRNG();
	uint[] getFreeRecoveryReelRNG();
	uint[] getFreeReelRNG();
	uint[] GetFreeSpinMultipliers();
	int[] GetFreeSpinTimes();
	uint[] getGambleCards();
	void setRecoveryGambleCards();
	bool getGambleResult(bool isBlack);
	void getBaseHistoryWin(int tableID,int lineIndex,uint[] rngs);
	void getFreeHistoryWin(int tableID,int lineIndex,uint[] rngs);
}
