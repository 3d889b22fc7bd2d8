/*
 * Carries the free-game selection recovery state: the multiplier and count tables offered to the
 * player, the chosen multiplier and count indexes, and a selectState value. The class is the
 * working form behind IFreeSelectRecovery and the struct is its fixed-size marshaled form. The
 * setData overloads fill the class from either one.
 */
using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesFreeSelectRecovery : IFreeSelectRecovery
{
    public FortunesFreeSelectRecovery() { }

    /// <summary> 免費遊戲選擇(3種)對應給的加倍值(參考文件:加倍及ABC-100) </summary>
    public uint[] multipliers { get; set; }

    /// <summary> 免費遊戲選擇(3種)對應給的次數值(參考文件:加倍及ABC-100) </summary>
    public int[] times { get; set; }

    /// <summary> 玩家選擇的倍率指標 </summary>
    public byte multiplierIndex { get; set; }
    /// <summary> 玩家選擇的次數指標 </summary>
    public byte timeIndex { get; set; }

    public int selectState { get; set; }

    /// <summary>
    /// Assigns the arrays by reference, so a later change to multipliers or times through either
    /// object shows in both.
    /// </summary>
    public void setData(strFortunesFreeSelectRecovery data)
    {
        multipliers = data.multipliers;
        times = data.times;
        multiplierIndex = data.multiplierIndex;
        timeIndex = data.timeIndex;
        selectState = data.selectState;
    }

    public void setData(IFreeSelectRecovery data)
    {
        multipliers = data.multipliers;
        times = data.times;
        multiplierIndex = data.multiplierIndex;
        timeIndex = data.timeIndex;
        selectState = data.selectState;
    }
}

/// <summary>
/// Layout under Pack = 4: multipliers at 0 and times at 20, five 4-byte elements each, the two
/// index bytes at 40 and 41, two padding bytes, and selectState at 44, for 48 bytes in total.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesFreeSelectRecovery
{
    /// <summary> 免費遊戲選擇(3種)對應給的加倍值(參考文件:加倍及ABC-100) </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] multipliers;

    /// <summary> 免費遊戲選擇(3種)對應給的次數值(參考文件:加倍及ABC-100) </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public int[] times;

    /// <summary> 玩家選擇的倍率指標 </summary>
    public byte multiplierIndex;
    /// <summary> 玩家選擇的次數指標 </summary>
    public byte timeIndex;

    public int selectState;

    public strFortunesFreeSelectRecovery(
        uint[] multipliers,
        int[] times,
        byte multiplierIndex,
        byte timeIndex,
        int selectState)
    {
        this.multipliers = multipliers;
        this.times = times;
        this.multiplierIndex = multiplierIndex;
        this.timeIndex = timeIndex;
        this.selectState = selectState;
    }
}
