using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesGambleHistory : IGambleGameHistory
{
    public FortunesGambleHistory() { }

    /// <summary> 本轉開始比倍時間 </summary>
    public char[] time { get; set; }

    /// <summary> 比倍機台開出各種牌紀錄(0-8)以上9種(0:紅Z,1:紅S,2:紅K,3:黑J,4:黑A,5:黑Q,6:黑10,7:紅8,8:紅9),除牌紀錄外,歷史紀錄也會有投幣方式及自動還是手動的印記(參考野馬列印協定最後一byte) </summary>
    public byte[] cardHistory { get; set; }

    /// <summary> 比倍贏或輸 </summary>
    public bool gambleResult { get; set; }

    /// <summary> 開出來的牌是否為黑色 </summary>
    public bool openCardColorIsBlack { get; set; }

    /// <summary> 玩家點的牌是否為黑色 </summary>
    public bool playerSelectColorIsBlack { get; set; }

    /// <summary> 比倍的倍率上限 </summary>
    public byte gambleTimeLimit { get; set; }

    /// <summary> 玩家點的顏色 </summary>
    public byte cardColor { get; set; }

    /// <summary> 遊戲次數 </summary>
    public ulong credit { get; set; }

    /// <summary> 比倍的贏分上限 </summary>
    public ulong gambleWinLimit { get; set; }

    /// <summary> 機台面額 </summary>
    public double denom { get; set; }

    /// <summary> 贏得金額 </summary>
    public uint win { get; set; }

    /// <summary> 比倍贏得金額 </summary>
    public uint gambleWin { get; set; }

    /// <summary> 將資料複製到此類中 </summary>
    /// <param name="data">來源</param>
    public void setData(IGambleGameHistory data)
    {
        time = data.time;
        cardHistory = data.cardHistory;
        gambleResult = data.gambleResult;
        openCardColorIsBlack = data.openCardColorIsBlack;
        playerSelectColorIsBlack = data.playerSelectColorIsBlack;
        gambleTimeLimit = data.gambleTimeLimit;
        cardColor = data.cardColor;
        credit = data.credit;
        gambleWinLimit = data.gambleWinLimit;
        denom = data.denom;
        win = data.win;
        gambleWin = data.gambleWin;
    }

    /// <summary> 將結構資料複製到一般類別中 </summary>
    /// <param name="data">來源</param>
    public void setData(strFortunesGambleHistory data)
    {
        time = data.time;
        cardHistory = data.cardHistory;
        gambleResult = data.gambleResult;
        openCardColorIsBlack = data.openCardColorIsBlack;
        playerSelectColorIsBlack = data.playerSelectColorIsBlack;
        gambleTimeLimit = data.gambleTimeLimit;
        cardColor = data.cardColor;
        credit = data.credit;
        gambleWinLimit = data.gambleWinLimit;
        denom = data.denom;
        win = data.win;
        gambleWin = data.gambleWin;
    }
}

/// <summary> 斷電半波歷史紀錄相關資料封包 </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesGambleHistory
{
    /// <summary> 資料型態 </summary>
    public byte type;

    /// <summary> 本轉開始比倍時間 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public char[] time;

    /// <summary> 比倍機台開出各種牌紀錄(0-8)以上9種(0:紅Z,1:紅S,2:紅K,3:黑J,4:黑A,5:黑Q,6:黑10,7:紅8,8:紅9),除牌紀錄外,歷史紀錄也會有投幣方式及自動還是手動的印記(參考野馬列印協定最後一byte) </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] cardHistory;

    /// <summary> 比倍贏或輸 </summary>
    public bool gambleResult;

    /// <summary> 開出來的牌是否為黑色 </summary>
    public bool openCardColorIsBlack;

    /// <summary> 玩家點的牌是否為黑色 </summary>
    public bool playerSelectColorIsBlack;

    /// <summary> 比倍的倍率上限 </summary>
    public byte gambleTimeLimit;

    /// <summary> 玩家點的顏色 </summary>
    public byte cardColor;

    /// <summary> 遊戲次數 </summary>
    public ulong credit;

    /// <summary> 比倍的贏分上限 </summary>
    public ulong gambleWinLimit;

    /// <summary> 機台面額 </summary>
    public double denom;

    /// <summary> 贏得金額 </summary>
    public uint win;

    /// <summary> 比倍贏得金額 </summary>
    public uint gambleWin;

    /// <summary>
    /// cardHistory must have exactly 10 elements and time exactly 20 to marshal.
    /// </summary>
    public strFortunesGambleHistory(
        byte type,
        char[] time,
        byte[] cardHistory,
        bool gambleResult,
        bool openCardColorIsBlack,
        bool playerSelectColorIsBlack,
        byte gambleTimeLimit,
        byte cardColor,
        ulong credit,
        ulong gambleWinLimit,
        double denom,
        uint win,
        uint gambleWin)
    {
        this.type = type;
        this.time = time;
        this.cardHistory = cardHistory;
        this.gambleResult = gambleResult;
        this.openCardColorIsBlack = openCardColorIsBlack;
        this.playerSelectColorIsBlack = playerSelectColorIsBlack;
        this.gambleTimeLimit = gambleTimeLimit;
        this.cardColor = cardColor;
        this.credit = credit;
        this.gambleWinLimit = gambleWinLimit;
        this.denom = denom;
        this.win = win;
        this.gambleWin = gambleWin;
    }
}
