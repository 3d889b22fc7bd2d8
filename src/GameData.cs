/*
 * Holds the game's settings and session values behind IGameData. Version, game ID, accuracy,
 * credit bounds, free game limit and page counts are fixed getters whose setters discard the
 * value, so assigning them changes nothing; the virtual ones among them can be overridden by a
 * subclass. All other members are plain auto properties with no checks.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class GameData : IGameData
{
    public virtual string gameVersion { get { return "11";} set { } }
	
    public virtual string gameID { get { return "3";} set { } }
	
    public float accuracy { get { return 100.0f;} set { } }

    /// <summary>
    /// Credit bounds are constants from 1000 to 10000000; nothing in this class applies them to
    /// credit.
    /// </summary>
    public ulong MAX_SYSTEM_CREDIT { get { return 10000000;} set { } }

    public ulong MIN_SYSTEM_CREDIT { get { return 1000;} set { } }

    public virtual uint freegameTimesLimit { get { return 99; } set { } }

    /// <summary>
    /// The list, index and value for bet, line and denom are separate properties; setting an index
    /// does not update the matching value, so callers must keep all three in step.
    /// </summary>
    public int[] betList
    {
        get;
        set;
    }

    public byte betIndex
    {
        get;
        set;
    }

    public int bet
    {
        get;
        set;
    }

    public int[] lineList
    {
        get;
        set;
    }

    public byte lineIndex
    {
        get;
        set;
    }
    public int line
    {
        get;
        set;
    }

    public int[] denomList
    {
        get;
        set;
    }

    public byte denomIndex
    {
        get;
        set;
    }

    public double denom
    {
        get;
        set;
    }

    public bool autoPlayOn
    {
        get;
        set;
    }

    public long credit
    {
        get;
        set;
    }

    public double cash
    {
        get;
        set;
    }

    public bool havePlayGamble
    {
        get;
        set;
    }

    public bool haveInGambleAndSaveHistory
    {
        get;
        set;
    }

    public virtual byte helpPageCount { get { return 3; } set { } }


    public virtual byte logoPageCount { get { return 5; } set { } }

    public float voiceLevel
    {
        get;
        set;
    }

    public byte voiceIndex
    {
        get;
        set;
    }

    public string language
    {
        get;
        set;
    }

    public byte gambleMaxTimesLimit
    {
        get;
        set;
    }

    public byte gambleTimesLimit
    {
        get;
        set;
    }

    public ulong gambleWinLimit
    {
        get;
        set;
    }

    public bool freeRecoveryCanWriteHistory
    {
        get;
        set;
    }

    public string gameMathVersion
    {
        get;
        set;
    }

    public string iosStartMsg
    {
        get;
        set;
    }
}
