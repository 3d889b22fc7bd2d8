/*
 * Holds the free-game recovery values in two forms: a property class used through
 * IFreeGameRecovery and a sequential struct laid out for marshaling. The values are win,
 * retriggerBase, the maximum and current free-game counts, and the reel random numbers. The
 * setData overloads fill the class from either form.
 */
using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesFreeGameRecovery : IFreeGameRecovery
{
    public FortunesFreeGameRecovery() { }

    /// <summary> 本轉贏 </summary>
    public uint win { get; set; }

    /// <summary> 免費遊戲額外次數累加基底 </summary>
    public byte retriggerBase { get; set; }

    /// <summary> 免費遊戲最大次數 </summary>
    public byte freeMaxTimes { get; set; }

    /// <summary> 免費遊戲現在次數 </summary>
    public byte freeCurrentTimes { get; set; }


    /// <summary> 運算機產生的隨機卷軸號碼 </summary>
    public uint[] rng { get; set; }

    /// <summary>
    /// Copies each field one to one. rng is an array reference, so afterwards the class and the
    /// struct share one array rather than holding separate copies.
    /// </summary>
    public void setData(strFortunesFreeGameRecovery data)
    {
        win = data.win;
        retriggerBase = data.retriggerBase;
        freeMaxTimes = data.freeMaxTimes;
        freeCurrentTimes = data.freeCurrentTimes;
        rng = data.rng;
    }

    public void setData(IFreeGameRecovery data)
    {
        win = data.win;
        retriggerBase = data.retriggerBase;
        freeMaxTimes = data.freeMaxTimes;
        freeCurrentTimes = data.freeCurrentTimes;
        rng = data.rng;
    }
}

/// <summary>
/// With Pack = 4 the marshaled layout is win at offset 0, the three bytes at 4 to 6, one padding
/// byte, then rng inline from 8 for five uints, 28 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesFreeGameRecovery
{
    /// <summary> 本轉贏 </summary>
    public uint win;

    /// <summary> 免費遊戲額外次數累加基底 </summary>
    public byte retriggerBase;

    /// <summary> 免費遊戲最大次數 </summary>
    public byte freeMaxTimes;

    /// <summary> 免費遊戲現在次數 </summary>
    public byte freeCurrentTimes;

    /// <summary> 運算機產生的隨機卷軸號碼 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] rng;

    public strFortunesFreeGameRecovery(
        uint[] rng,
        uint win,
        byte retriggerBase,
        byte freeMaxTimes,
        byte freeCurrentTimes)
    {
        this.win = win;
        this.retriggerBase = retriggerBase;
        this.freeMaxTimes = freeMaxTimes;
        this.freeCurrentTimes = freeCurrentTimes;
        this.rng = rng;
    }
}
