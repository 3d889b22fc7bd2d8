/// <summary>
/// Readiness flags for one slot game's scene objects: strips, reels, pay table, buttons, meters,
/// per-reel recovery flags and two-dimensional line box and symbol grids, plus separate recovery
/// flags. Seven check methods cover init, base, free and gamble play and the base, free and gamble
/// recovery paths. Five Unity AssetBundle slots hold base, free, gamble, free-select and screen
/// content.
/// </summary>
public interface IGameObj
{
	bool strips { get; set; }
	bool reel { get; set; }
	bool payTable { get; set; }
	bool denomBtn { get; set; }
    bool helpBtn { get; set; }
    bool speedBtn { get; set; }
    bool autoPlayBtn { get; set; }
    bool playerBet { get; set; }
    bool playerCredit { get; set; }
    bool playerWin { get; set; }
    bool baseAllObjinitDone { get; set; }
    bool freeTimes { get; set; }
    bool freeAllObjinitDone { get; set; }
    bool[] recoveryReels { get; set; }
    bool[,] lineBoxs { get; set; }
    bool[,] symbols { get; set; }
    bool recoveryDenomBtn { get; set; }
    bool recoveryFreeTimesMsg { get; set; }
    bool recoveryBet { get; set; }
    bool recoveryWin { get; set; }
    bool recoveryCredit { get; set; }
    bool recoveryGambleBG { get; set; }
    bool initCheck();
    bool baseGameCheck();
    bool freeGameCheck();
    bool gambleCheck();
    bool freeGameRecoveryCheck();
    bool baseGameRecoveryCheck();
    bool gambleRecoveryCheck();

		UnityEngine.AssetBundle baseGameBundle { get; set; }
		UnityEngine.AssetBundle freeGameBundle { get; set; }
		UnityEngine.AssetBundle gambleBundle { get; set; }
		UnityEngine.AssetBundle freeSelectBundle { get; set; }
		UnityEngine.AssetBundle screenBundle { get; set; }
}
