/*
 * Keeps the machine's cumulative accounting counters in two pairs of types. CreditMeters and
 * strCreditMeters hold the four credit and coin in and out totals. Meters and strMeters hold the
 * bet and win credits and counts, plus the same four figures for the gamble game. In each pair the
 * class is the working form behind its interfaces and the struct is its sequential marshaled form.
 * A struct constructor packs an interface instance and setData unpacks a struct back into the
 * class, so a round trip keeps every value.
 */
using System.Runtime.InteropServices;

//單線版&多線版
public class CreditMeters : ICreditMeters, shiftICreditMeters
{
    public CreditMeters() { }

    public ulong CreditIn { get; set; }
    public ulong CreditOut { get; set; }
    public ulong CoinIn { get; set; }

    public ulong CoinOut { get; set; }

    /// <summary>
    /// CreditMeters has only this struct overload, unlike Meters, so copying from another
    /// ICreditMeters has to go through new strCreditMeters(data) first.
    /// </summary>
    public void setData(strCreditMeters data)
    {
        CreditIn = data.CreditIn;
        CreditOut = data.CreditOut;
        CoinIn = data.CoinIn;
        CoinOut = data.CoinOut;
    }
}

/// <summary>
/// Four ulong fields with no padding give a 32-byte block; Pack = 4 only lowers their alignment to
/// 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strCreditMeters
{
    public ulong CreditIn;
    public ulong CreditOut;
    public ulong CoinIn;

    public ulong CoinOut;
    public strCreditMeters(ulong CreditIn,
    ulong CreditOut,
    ulong CoinIn,
    ulong CoinOut)
    {
        this.CreditIn = CreditIn;
        this.CreditOut = CreditOut;
        this.CoinIn = CoinIn;
        this.CoinOut = CoinOut;
    }

    public strCreditMeters(ICreditMeters data)
    {
        CreditIn = data.CreditIn;
        CreditOut = data.CreditOut;
        CoinIn = data.CoinIn;
        CoinOut = data.CoinOut;
    }
}


//單線版&多線版
public class Meters : IMeters, shiftIMeters
{
    public Meters() { }

    public ulong BetCredit { get; set; }
    public ulong WinCredit { get; set; }
    public ulong BetTimes { get; set; }
    public ulong WinTimes { get; set; }

    /// <summary>
    /// 二代機比倍游戲投分
    /// </summary>
    public ulong GamebleBetCredit { get; set; }
    /// <summary>
    /// 二代機比倍游戲贏分
    /// </summary>
    public ulong GamebleWinCredit { get; set; }
    /// <summary>
    /// 二代機比倍投注次数
    /// </summary>
    public ulong GamebleBetTimes { get; set; }
    /// <summary>
    /// 二代機比倍贏得次数
    /// </summary>
    public ulong GambleWinTimes { get; set; }

    /// <summary>
    /// Copies all eight counters field by field. The names are used as they stand, including the
    /// Gameble spelling, so IMeters must declare exactly these property names.
    /// </summary>
    public void setData(IMeters data)
    {
        BetCredit = data.BetCredit;
        WinCredit = data.WinCredit;
        BetTimes = data.BetTimes;
        WinTimes = data.WinTimes;
        GamebleBetCredit = data.GamebleBetCredit;
        GamebleWinCredit = data.GamebleWinCredit;
        GamebleBetTimes = data.GamebleBetTimes;
        GambleWinTimes = data.GambleWinTimes;
    }

    public void setData(strMeters data)
    {
        BetCredit = data.BetCredit;
        WinCredit = data.WinCredit;
        BetTimes = data.BetTimes;
        WinTimes = data.WinTimes;
        GamebleBetCredit = data.GamebleBetCredit;
        GamebleWinCredit = data.GamebleWinCredit;
        GamebleBetTimes = data.GamebleBetTimes;
        GambleWinTimes = data.GambleWinTimes;
    }
}

/// <summary>
/// The eight ulong counters in declared order make a 64-byte block, so reordering the fields shifts
/// the offset of every later counter in the marshaled data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strMeters
{
    public ulong BetCredit;
    public ulong WinCredit;
    public ulong BetTimes;
    public ulong WinTimes;
    /// <summary>
    /// 二代機比倍游戲投分
    /// </summary>
    public ulong GamebleBetCredit;
    /// <summary>
    /// 二代機比倍游戲贏分
    /// </summary>
    public ulong GamebleWinCredit;
    /// <summary>
    /// 二代機比倍投注次数
    /// </summary>
    public ulong GamebleBetTimes;
    /// <summary>
    /// 二代機比倍贏得次数
    /// </summary>
    public ulong GambleWinTimes;

    /// <summary>
    /// Packs an IMeters into its marshalable form; this is the reverse of
    /// Meters.setData(strMeters).
    /// </summary>
    public strMeters(IMeters data)
    {
        BetCredit = data.BetCredit;
        WinCredit = data.WinCredit;
        BetTimes = data.BetTimes;
        WinTimes = data.WinTimes;
        GamebleBetCredit = data.GamebleBetCredit;
        GamebleWinCredit = data.GamebleWinCredit;
        GamebleBetTimes = data.GamebleBetTimes;
        GambleWinTimes = data.GambleWinTimes;
    }

    public strMeters(ulong BetCredit,
    ulong WinCredit,
    ulong BetTimes,
    ulong WinTimes,
    ulong GamebleBetCredit,
    ulong GamebleWinCredit,
    ulong GamebleBetTimes,
    ulong GambleWinTimes)
    {
        this.BetCredit = BetCredit;
        this.WinCredit = WinCredit;
        this.BetTimes = BetTimes;
        this.WinTimes = WinTimes;
        this.GamebleBetCredit = GamebleBetCredit;
        this.GamebleWinCredit = GamebleWinCredit;
        this.GamebleBetTimes = GamebleBetTimes;
        this.GambleWinTimes = GambleWinTimes;
    }
}
