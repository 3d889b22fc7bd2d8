using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesFreeGameHistory : IFreeGameHistory
{
    public FortunesFreeGameHistory() { }

    /// <summary> 對獎卡機host端使用 經由卡機給予 </summary>
    public int mathTableID { get; set; }

    /// <summary> 下注時間 </summary>
    public char[] time { get; set; }

    /// <summary> 運算機產生隨機數 </summary>
    public uint[] rng { get; set; }

    /// <summary> 下注大小 </summary>
    public double denom { get; set; }

    /// <summary> 剩餘金額 </summary>
    public ulong credit { get; set; }

    /// <summary> 投注線數 </summary>
    public byte line { get; set; }

    /// <summary> 本轉總下注 </summary>
    public uint bet { get; set; }

    /// <summary> 本轉總贏 </summary>
    public uint win { get; set; }

    /// <summary> 遊戲結束時獲得獎項金額 </summary>
    public uint currentWin { get; set; }

    /// <summary> 免費遊戲總倍率 </summary>
    public byte freeMultiplier { get; set; }

    /// <summary> 免費遊戲最大次數 </summary>
    public byte freeMaxTimes { get; set; }

    /// <summary> 免費遊戲現在次數 </summary>
    public byte freeCurrentTimes { get; set; }

    /// <summary> 將資料複製到此類中 </summary>
    /// <param name="data">來源</param>
    public void setData(IFreeGameHistory data)
    {
        mathTableID = data.mathTableID;
        time = data.time;
        rng = data.rng;
        denom = data.denom;
        credit = data.credit;
        line = data.line;
        bet = data.bet;
        win = data.win;
        currentWin = data.currentWin;
        freeMultiplier = data.freeMultiplier;
        freeMaxTimes = data.freeMaxTimes;
        freeCurrentTimes = data.freeCurrentTimes;
    }

    /// <summary> 將結構資料複製到一般類別中 </summary>
    /// <param name="data">來源</param>
    public void setData(strFortunesFreeGameHistory data)
    {
        mathTableID = data.mathTableID;
        time = data.time;
        rng = data.rng;
        denom = data.denom;
        credit = data.credit;
        line = data.line;
        bet = data.bet;
        win = data.win;
        currentWin = data.currentWin;
        freeMultiplier = data.freeMultiplier;
        freeMaxTimes = data.freeMaxTimes;
        freeCurrentTimes = data.freeCurrentTimes;
    }
}

/// <summary> 斷電半波歷史紀錄相關資料封包 </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesFreeGameHistory
{
    /// <summary> 資料型態 </summary>
    public byte type;

    /// <summary> 對獎卡機host端使用 經由卡機給予 </summary>
    public int mathTableID;

    /// <summary> 下注時間 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public char[] time;

    /// <summary> 運算機產生隨機數 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] rng;

    /// <summary> 下注大小 </summary>
    public double denom;

    /// <summary> 剩餘金額 </summary>
    public ulong credit;

    /// <summary> 投注線數 </summary>
    public byte line;

    /// <summary> 本轉總下注 </summary>
    public uint bet;

    /// <summary> 本轉總贏 </summary>
    public uint win;

    /// <summary> 遊戲結束時獲得獎項金額 </summary>
    public uint currentWin;

    /// <summary> 免費遊戲總倍率 </summary>
    public byte freeMultiplier;

    /// <summary> 免費遊戲最大次數 </summary>
    public byte freeMaxTimes;

    /// <summary> 免費遊戲現在次數 </summary>
    public byte freeCurrentTimes;

    /// <summary>
    /// time must have 20 elements and rng must have 5, to match their SizeConst when marshalled.
    /// </summary>
    public strFortunesFreeGameHistory(
        byte type,
        int mathTableID,
        char[] time,
        uint[] rng,
        double denom,
        ulong credit,
        byte line,
        uint bet,
        uint win,
        uint currentWin,
        byte freeMultiplier,
        byte freeMaxTimes,
        byte freeCurrentTimes)
    {
        this.type = type;
        this.mathTableID = mathTableID;
        this.time = time;
        this.rng = rng;
        this.denom = denom;
        this.credit = credit;
        this.line = line;
        this.bet = bet;
        this.win = win;
        this.currentWin = currentWin;
        this.freeMultiplier = freeMultiplier;
        this.freeMaxTimes = freeMaxTimes;
        this.freeCurrentTimes = freeCurrentTimes;
    }
}
