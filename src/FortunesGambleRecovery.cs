/*
 * Keeps the gamble-round recovery state: a gambleState value, the drawn card history, the win or
 * loss result, the colours opened and picked, the multiplier limit, the card drawn, the colour bet
 * and the gamble win. FortunesGambleRecovery is the property form behind IGambleRecovery.
 * strFortunesGambleRecovery is a sequential-layout class, not a struct, that carries the same
 * fields for marshaling. The constructor taking IGambleRecovery packs the property form into the
 * marshalable one, and the setData overloads unpack either source back into the property class.
 */
using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesGambleRecovery : IGambleRecovery
{
    public FortunesGambleRecovery() { }

    public int gambleState { get; set; }

    /// <summary> 比倍機台開出的卡牌記錄 </summary>
    public byte[] cardHistory { get; set; }

    /// <summary> 比倍贏或輸 </summary>
    public bool gambleResult { get; set; }

    /// <summary> 開出來的牌是否為黑色 </summary>
    public bool openCardColorIsBlack { get; set; }

    /// <summary> 玩家點的牌是否為黑色 </summary>
    public bool playerSelectColorIsBlack { get; set; }

    /// <summary> 比倍倍率上限 </summary>
    public byte gambleTimeLimit { get; set; }

    /// <summary> 轉出的牌手 </summary>
    public byte cardNumber { get; set; }

    /// <summary> 比倍時玩家押注的花色(1:紅色 3:黑色) </summary>
    public byte cardColor { get; set; }

    /// <summary> 比倍獲勝金額 </summary>
    public uint gambleWin { get; set; }

    /// <summary>
    /// Copies the nine values one to one. cardHistory keeps the source's array reference rather
    /// than a copy.
    /// </summary>
    public void setData(IGambleRecovery data)
    {
        gambleState = data.gambleState;
        cardHistory = data.cardHistory;
        gambleResult = data.gambleResult;
        openCardColorIsBlack = data.openCardColorIsBlack;
        playerSelectColorIsBlack = data.playerSelectColorIsBlack;
        gambleTimeLimit = data.gambleTimeLimit;
        cardNumber = data.cardNumber;
        cardColor = data.cardColor;
        gambleWin = data.gambleWin;
    }

    /// <summary>
    /// strFortunesGambleRecovery is a reference type, so a null argument fails on the first field
    /// read with a NullReferenceException instead of yielding default values as a struct would.
    /// </summary>
    public void setData(strFortunesGambleRecovery data)
    {
        gambleState = data.gambleState;
        cardHistory = data.cardHistory;
        gambleResult = data.gambleResult;
        openCardColorIsBlack = data.openCardColorIsBlack;
        playerSelectColorIsBlack = data.playerSelectColorIsBlack;
        gambleTimeLimit = data.gambleTimeLimit;
        cardNumber = data.cardNumber;
        cardColor = data.cardColor;
        gambleWin = data.gambleWin;
    }
}

/// <summary>
/// Sequential layout with Pack = 4: gambleState at 0 and cardHistory inline from 4 for 10 bytes.
/// Each bool, marshaled by default as a 4-byte value, sits at 16, 20 and 24. The three bytes follow
/// at 28 to 30, then one padding byte and gambleWin at 32, for 36 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public class strFortunesGambleRecovery
{
    public int gambleState;

    /// <summary> 比倍機台開出的卡牌記錄 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] cardHistory;

    /// <summary> 比倍贏或輸 </summary>
    public bool gambleResult;

    /// <summary> 開出來的牌是否為黑色 </summary>
    public bool openCardColorIsBlack;

    /// <summary> 玩家點的牌是否為黑色 </summary>
    public bool playerSelectColorIsBlack;

    /// <summary> 比倍倍率上限 </summary>
    public byte gambleTimeLimit;

    /// <summary> 轉出的牌手 </summary>
    public byte cardNumber;

    /// <summary> 比倍時玩家押注的花色(1:紅色 3:黑色) </summary>
    public byte cardColor;

    /// <summary> 比倍獲勝金額 </summary>
    public uint gambleWin;

    public strFortunesGambleRecovery(
        int gambleState,
        byte[] cardHistory,
        bool gambleResult,
        bool openCardColorIsBlack,
        bool playerSelectColorIsBlack,
        byte gambleTimeLimit,
        byte cardNumber,
        byte cardColor,
        uint gambleWin)
    {
        this.gambleState = gambleState;
        this.cardHistory = cardHistory;
        this.gambleResult = gambleResult;
        this.openCardColorIsBlack = openCardColorIsBlack;
        this.playerSelectColorIsBlack = playerSelectColorIsBlack;
        this.gambleTimeLimit = gambleTimeLimit;
        this.cardNumber = cardNumber;
        this.cardColor = cardColor;
        this.gambleWin = gambleWin;
    }

    /// <summary>
    /// Builds the marshalable form from any IGambleRecovery; this is the reverse of
    /// setData(IGambleRecovery).
    /// </summary>
    public strFortunesGambleRecovery(
        IGambleRecovery data)
    {
        gambleState = data.gambleState;
        cardHistory = data.cardHistory;
        gambleResult = data.gambleResult;
        openCardColorIsBlack = data.openCardColorIsBlack;
        playerSelectColorIsBlack = data.playerSelectColorIsBlack;
        gambleTimeLimit = data.gambleTimeLimit;
        cardNumber = data.cardNumber;
        cardColor = data.cardColor;
        gambleWin = data.gambleWin;
    }
}
