using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesSelectGameHistory : IFreeSelectGameHistory
{
    public FortunesSelectGameHistory() { }

    /// <summary> 開始免費遊戲選擇時間 </summary>
    public char[] time { get; set; }

    /// <summary> 三種選項所產生的倍數(對應設計程式:CARD_OPTIONS * BET_COUNT) </summary>
    public uint[] multipliers { get; set; }

    /// <summary> 三種選項所產生的倍數(對應設計程式:CARD_OPTIONS * BET_COUNT) </summary>
    public int[] times { get; set; }

    /// <summary> 玩家最終選擇倍數的index </summary>
    public byte multiplierIndex { get; set; }

    /// <summary> 玩家最終選擇倍數的index </summary>
    public byte timeIndex { get; set; }

    /// <summary> 將資料複製到此類中 </summary>
    /// <param name="data">來源</param>
    public void setData(IFreeSelectGameHistory data)
    {
        time = data.time;
        multipliers = data.multipliers;
        times = data.times;
        multiplierIndex = data.multiplierIndex;
        timeIndex = data.timeIndex;
    }

    /// <summary> 將結構資料複製到一般類別中 </summary>
    /// <param name="data">來源</param>
    public void setData(strFortunesSelectGameHistory data)
    {
        time = data.time;
        multipliers = data.multipliers;
        times = data.times;
        multiplierIndex = data.multiplierIndex;
        timeIndex = data.timeIndex;
    }
}

/// <summary> 斷電半波歷史紀錄相關資料封包 </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesSelectGameHistory
{
    /// <summary> 資料型態 </summary>
    public byte type;

    /// <summary> 開始免費遊戲選擇時間 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public char[] time;

    /// <summary> 三種選項所產生的倍數(對應設計程式:CARD_OPTIONS * BET_COUNT) </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] multipliers;

    /// <summary> 三種選項所產生的倍數(對應設計程式:CARD_OPTIONS * BET_COUNT) </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public int[] times;

    /// <summary> 玩家最終選擇倍數的index </summary>
    public byte multiplierIndex;

    /// <summary> 玩家最終選擇倍數的index </summary>
    public byte timeIndex;

    /// <summary>
    /// multipliers and times must each hold exactly 5 elements to marshal.
    /// </summary>
    public strFortunesSelectGameHistory(
        byte type,
        char[] time,
        uint[] multipliers,
        int[] times,
        byte multiplierIndex,
        byte timeIndex)
    {
        this.type = type;
        this.time = time;
        this.multipliers = multipliers;
        this.times = times;
        this.multiplierIndex = multiplierIndex;
        this.timeIndex = timeIndex;
    }
}
