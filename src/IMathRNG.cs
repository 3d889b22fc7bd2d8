/*
 * Shared math-side state for a spin cycle: game sequence numbers, reel RNG arrays, free-game
 * multiplier and spin-count choices, reel stop progress, wild and S1 position grids, win line
 * lists, running win sums, gamble cards and poker history. Several values come as a working field
 * plus a backup field of the same type.
 */
using System.Collections.Generic;

public interface IMathRNG
{
    // for GameSeqNum
    string gameSeqNum { get; set; }

    string backupGameSeqNum { get; set; }
    int nowShowIndex { get; set; }

    // for BaseGame RNG
    uint[] baseGameRNG { get; set; }
    uint[] backupGameRNG { get; set; }
    uint[] menuBackupGameRNG { get; set; }

    // for FreeGame RNG
    double[] freeGameMultipliers { get; set; }
    bool haveSelectedMultiplier { get; set; }
    bool haveSelectedTimes { get; set; }
    byte freeGameMultiplierSelect { get; set; }

    /// <summary>
    /// freeSpinTimes is an option list and freeSpinTimeSelect a byte choice beside it, laid out
    /// like freeGameMultipliers with freeGameMultiplierSelect.
    /// </summary>
    int[] freeSpinTimes { get; set; }
    byte freeSpinTimeSelect { get; set; }

    int retriggerBase { get; set; }
    int currentFreeSpinTimes { get; set; }

    // for reel stop
    int reelStopedCount { get; set; }
    bool waitRNG { get; set; }
    bool hitAllReelStop { get; set; }

    bool[,] allWildPosition { get; set; }
    bool[,] allS1Position { get; set; }

    List<GameWebSocketServer.ServerResponseWinLineDetail> winLineDatas { get; set; }
    List<GameWebSocketServer.ServerResponseWinLineDetail> backupwinLineDatas { get; set; }

    // for credit & bet & win
    double inGambleSumWinAmount { get; set; }
    double sumWinAmount { get; set; }
    double sumFreeWinAmount { get; set; }
    double sumGambleAmount { get; set; }
    /// <summary>
    /// alreadyPlayFreeTimes is a byte, so it can only hold counts 0 to 255.
    /// </summary>
    byte alreadyPlayFreeTimes { get; set; }

    // for gamble
    uint[] gamblePokerNumber { get; set; }
    uint[] gamblePokerColor { get; set; }
    bool gambleSelectIsBlack { get; set; }
    bool gambleResult { get; set; }
    List<uint> pokerHistory { get; set; }
	
	uint[] demoKeyInRNG{get;set;}

    int topSymbolID {get;set;}

    GameWebSocketServer.ServerResponseWinLineDetail nextWinData();
    void afterTakeWin();

    bool[] haveC1 { get; set; }
    bool[] haveS1 { get; set; }
    bool[] haveWild { get; set; }

    int hitFreeCount { get; set; }
}
