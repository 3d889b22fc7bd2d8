/*
 * Gathers ready flags for screen elements, grid cells, asset bundles and recovery steps, all set
 * from outside, and each check method ANDs a fixed set of them as a gate. A passing check clears
 * the flags it consumed, so a stage must report ready again before the same gate passes twice. The
 * grid checks read mathStrips for the reel counts.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameObj : IGameObj {

	/// <summary>
	/// Must be injected before baseGameCheck or freeGameCheck runs, since it bounds their grid
	/// loops.
	/// </summary>
	[Inject]
	public IMathStrips mathStrips {set;get;}


	public GameObj (){
	}

	public bool strips {
		get;
		set;
	}

	public bool reel {
		get;
		set;
	}

	public bool payTable {
		get;
		set;
	}

	public bool denomBtn {
		get;
		set;
	}

	public bool helpBtn {
		get;
		set;
	}

	public bool speedBtn {
		get;
		set;
	}

	public bool autoPlayBtn {
		get;
		set;
	}

	public bool playerBet{
		get;
		set;
	}

	public bool playerCredit{
		get;
		set;
	}

	public bool playerWin{
		get;
		set;
	}

	public bool baseAllObjinitDone{
		get;
		set;
	}

	public bool freeTimes{
		get;
		set;
	}

	public bool freeAllObjinitDone{
		get;
		set;
	}

	public bool[] recoveryReels {
		get;
		set;
	}

	public bool[,] lineBoxs {
		get;
		set;
	}

	public bool[,] symbols {
		get;
		set;
	}

	public bool recoveryDenomBtn{
		get;
		set;
	}

	public bool recoveryFreeTimesMsg{
		get;
		set;
	}

	public bool recoveryBet{
		get;
		set;
	}

	public bool recoveryWin {
		get;
		set;
	}

	public bool recoveryCredit {
		get;
		set;
	}

	public bool recoveryGambleBG {
		get;
		set;
	}

	public AssetBundle baseGameBundle {
		get;
		set;
	}

	public AssetBundle freeGameBundle {
		get;
		set;
	}

	public AssetBundle gambleBundle {
		get;
		set;
	}

	public AssetBundle freeSelectBundle {
		get;
		set;
	}

	public AssetBundle screenBundle {
		get;
		set;
	}

	/// <summary>
	/// Both bundles must be non-null. Clearing strips on success makes the next call fail until
	/// strips is set again.
	/// </summary>
	public bool initCheck() {
		if ((baseGameBundle != null) && (screenBundle != null) && strips)
		{
			strips = false;
			return true;
		}
		return false;
	}

	public virtual bool baseGameCheck()
	{
		bool icon_light=true;



		// For a 5 by 3 grid, all 15 symbols cells and all 15 lineBoxs cells must be true, so both
		// arrays must be at least that size.
		for (byte i = 0; i < mathStrips.reelXCount; i++) {
			for (byte j = 0; j < mathStrips.reelYCount; j++) {
				icon_light =  icon_light &&symbols [i, j] && lineBoxs[i,j] ;
			}
		}

		if (icon_light && reel && denomBtn && helpBtn && autoPlayBtn && playerBet && playerCredit&& playerWin)
		{
			//初始化設定
			playerWin  =
			playerCredit  =
			playerBet  =
			autoPlayBtn  =
			helpBtn  =
			denomBtn  =
			reel  =
				false;


			for (byte i = 0; i < mathStrips.reelXCount; i++) {
				for (byte j = 0; j < mathStrips.reelYCount; j++) {
					lineBoxs [i, j] = false;
					symbols [i, j] = false;
				}
			}

			// Only ever set to true inside this class.
			baseAllObjinitDone = true;
			return true;
		}
		return false;
	}

	public virtual bool freeGameCheck()
	{
		bool icon_light=true;

		for (byte i = 0; i < mathStrips.reelXCount; i++) {
			for (byte j = 0; j < mathStrips.reelYCount; j++) {
				icon_light =  icon_light && symbols [i, j] && lineBoxs[i,j];
			}
		}

		// Requires freeTimes instead of helpBtn and autoPlayBtn, and on success it also clears
		// payTable.
		if (icon_light && reel && denomBtn && playerBet && playerCredit&& playerWin &&freeTimes)
		{
			//初始化設定

			freeTimes = playerWin = playerCredit  = playerBet  = denomBtn  = payTable  = reel  =   false;

			for (byte i = 0; i < mathStrips.reelXCount; i++) {
				for (byte j = 0; j < mathStrips.reelYCount; j++) {
					lineBoxs [i, j] = false;
					symbols [i, j] = false;
				}
			}

			freeAllObjinitDone = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always fails, whatever the flags hold.
	/// </summary>
	public bool gambleCheck()
	{
		return false;
	}

	public bool baseGameRecoveryCheck()
	{
		bool check = true;
		// recoveryReels must be assigned. An empty array passes, and its entries are not cleared
		// on success.
		foreach (bool value in recoveryReels) {
			check &= value;
		}

		check &=  recoveryDenomBtn && recoveryBet && recoveryCredit;

		if (check) {
			recoveryCredit  = recoveryBet  =	recoveryDenomBtn  = check = false;
			return true;
		}
		return false;
	}

	public bool freeGameRecoveryCheck()
	{
		bool check = true;
		foreach (bool value in recoveryReels) {
			check &= value;
		}

		check &=  recoveryDenomBtn && recoveryFreeTimesMsg && recoveryBet && recoveryWin && recoveryCredit;

		if (check) {
			recoveryCredit  = recoveryWin  =  recoveryBet= recoveryFreeTimesMsg = recoveryDenomBtn  = check = false;
			return true;
		}

		return false;
	}

	public bool gambleRecoveryCheck()
	{
		// Uses no reel flags, unlike the base and free recovery checks.
		bool check = recoveryGambleBG && recoveryWin && recoveryCredit&& recoveryDenomBtn;

		if (check) {
			recoveryDenomBtn  = recoveryCredit = recoveryWin  =  recoveryGambleBG  = check = false;
			return true;
		}

		return false;
	}
}
