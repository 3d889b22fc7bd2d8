/*
 * Holds shared spin state that is read and written from outside: the base game RNG with backup
 * slots, the win line lists, free spin and gamble progress, and running win totals. Only
 * nextWinData and afterTakeWin hold logic; every other member is a plain property.
 */
using UnityEngine;

/// <summary>
/// Holds one spin's results plus free-spin and gamble progress; nothing but the lists is
/// initialised, so every array stays null until assigned.
/// </summary>
public class MathRNG : IMathRNG
{

	public MathRNG ()
	{
		pokerHistory = new System.Collections.Generic.List<uint>();
		// No lines until a reply brings them, or a restart restores them from the base record.
		winLineDatas = new System.Collections.Generic.List<GameWebSocketServer.ServerResponseWinLineDetail>();
		// Both properties now point to one list instance, so items added through either appear in
		// both until one of them is reassigned.
		backupwinLineDatas = winLineDatas;
	}

	public string gameSeqNum {
		get;
		set;
	}

	public string backupGameSeqNum {
		get;
		set;
	}

	public int nowShowIndex {
		get;
		set;
	}

	public uint[] baseGameRNG {
		get;
		set;
	}

	public uint[] backupGameRNG {
		get;
		set;
	}

	public uint[] menuBackupGameRNG {
		get;
		set;
	}

	public virtual double[] freeGameMultipliers {
		get;
		set;
	}

	public bool haveSelectedMultiplier {
		get;
		set;
	}


	public bool haveSelectedTimes {
		get;
		set;
	}

	public byte freeGameMultiplierSelect {
		get;
		set;
	}

	public virtual int[] freeSpinTimes
	{
		get;set;
	}

	public byte freeSpinTimeSelect {
		get;
		set;
	}

	public int retriggerBase {
		get;
		set;
	}
		
	public int currentFreeSpinTimes {
		get;
		set;
	}

	public int reelStopedCount {
		get;
		set;
	}

	public bool waitRNG {
		get;
		set;
	}

	public bool hitAllReelStop {
		get;
		set;
	}

	public bool[,] allWildPosition {
		get;
		set;
	}

	public bool[,] allS1Position {
		get;
		set;
	}

	public System.Collections.Generic.List<GameWebSocketServer.ServerResponseWinLineDetail> winLineDatas {
		get;
		set;
	}

	public System.Collections.Generic.List<GameWebSocketServer.ServerResponseWinLineDetail> backupwinLineDatas {
		get;
		set;
	}

	public double inGambleSumWinAmount {
		get;
		set;
	}

	public double sumWinAmount {
		get;
		set;
	}

	public byte alreadyPlayFreeTimes {
		get;
		set;
	}

	public double sumFreeWinAmount {
		get;
		set;
	}

	public double sumGambleAmount {
		get;
		set;
	}

	public uint[] gamblePokerNumber {
		get;
		set;
	}

	public uint[] gamblePokerColor {
		get;
		set;
	}

	public bool gambleSelectIsBlack {
		get;
		set;
	}

	public bool gambleResult {
		get;
		set;
	}

	public System.Collections.Generic.List<uint> pokerHistory {
		get;
		set;
	}

	public int topSymbolID {
		get;
		set;
	}

	public uint[] demoKeyInRNG {
		get;
		set;
	}

	public bool[] haveC1 {
		get;
		set;
	}

	public bool[] haveS1 {
		get;
		set;
	}

	public bool[] haveWild {
		get;
		set;
	}

	/// <summary>
	/// Cycles through winLineDatas: with 3 lines, calls return entries 0, 1 and 2, then reset to 0.
	/// An empty list throws ArgumentOutOfRangeException. So does an index already past Count after
	/// the list is swapped for a shorter one.
	/// </summary>
	public GameWebSocketServer.ServerResponseWinLineDetail nextWinData()
	{
		if (nowShowIndex == winLineDatas.Count) {
			nowShowIndex = 0;
		}
		return winLineDatas[nowShowIndex++];
	}
		

	/// <summary>
	/// Zeroes the three running totals but leaves inGambleSumWinAmount and the free spin counters
	/// as they are.
	/// </summary>
	public void afterTakeWin()
	{
		sumFreeWinAmount= sumGambleAmount = sumWinAmount =  0;
	}

	public int hitFreeCount {
		get;
		set;
	}
}
