using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesBaseGameHistory : IBaseGameHistory
{
    /// <summary>
    /// Holds one base-game spin record for the history screen; the str struct below is its
    /// fixed-layout form for the power-loss store.
    /// </summary>
    public FortunesBaseGameHistory() { }

    /// <summary> 下注卡機host端使用 經由卡機給予 </summary>
    public int mathTableID { get; set; }

    /// <summary> 下注時間 </summary>
    public char[] time { get; set; }

    /// <summary> 下注前餘額 </summary>
    public ulong beforeCredit { get; set; }

    /// <summary> 投幣金額 </summary>
    public uint addCredit { get; set; }

    /// <summary> 洗分金額 </summary>
    public ulong washCredit { get; set; }

    /// <summary> 金額入帳 </summary>
    public uint historyAddCredit { get; set; }

    /// <summary> 洗分入帳 </summary>
    public ulong historyWashCredit { get; set; }

    /// <summary> 總投入 </summary>
    public uint coinIn { get; set; }

    /// <summary> 總贏分 </summary>
    public uint coinout { get; set; }

    /// <summary> 運算機產生的隨機號碼 </summary>
    public uint[] rng { get; set; }

    /// <summary> 當前單注面額 </summary>
    public double denom { get; set; }

    /// <summary> 下注後餘額 </summary>
    public ulong credit { get; set; }

    /// <summary>
    /// Bet line count for this spin; a byte, so at most 255.
    /// </summary>
    public byte line { get; set; }

    /// <summary> 總下注 </summary>
    public uint bet { get; set; }

    /// <summary> 本轉總贏分 </summary>
    public uint win { get; set; }

    /// <summary> 遊戲結束時獲得獎項金額 </summary>
    public uint currentWin { get; set; }

    /// <summary> 將資料複製到此類中 </summary>
    /// <param name="data">來源</param>
    public void setData(IBaseGameHistory data)
    {
        mathTableID = data.mathTableID;
        // Arrays are copied by reference, so this record and the source share one time buffer and
        // one rng buffer. A later write to either shows in both.
        time = data.time;
        beforeCredit = data.beforeCredit;
        addCredit = data.addCredit;
        washCredit = data.washCredit;
        coinIn = data.coinIn;
        coinout = data.coinout;
        rng = data.rng;
        denom = data.denom;
        credit = data.credit;
        line = data.line;
        bet = data.bet;
        win = data.win;
        currentWin = data.currentWin;
    }

    /// <summary> 將結構資料複製到一般類別中 </summary>
    /// <param name="data">來源</param>
    public void setData(strFortunesBaseGameHistory data)
    {
        mathTableID = data.mathTableID;
        time = data.time;
        beforeCredit = data.beforeCredit;
        addCredit = data.addCredit;
        washCredit = data.washCredit;
        coinIn = data.coinIn;
        coinout = data.coinout;
        rng = data.rng;
        denom = data.denom;
        credit = data.credit;
        line = data.line;
        bet = data.bet;
        win = data.win;
        currentWin = data.currentWin;
    }

    /// <summary> 備份歷史遊戲資料 </summary>
    public void backupData()
    {
        // addCredit is a uint while historyAddCredit is also a uint, so this copy needs no
        // narrowing.
        historyAddCredit = addCredit;
        historyWashCredit = washCredit;
    }

    /// <summary> 重置歷史遊戲資料 </summary>
    public void resetData()
    {
        addCredit = historyAddCredit;
        washCredit = historyWashCredit;
    }
}

/// <summary> 斷電半波歷史紀錄相關資料封包 </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesBaseGameHistory
{
    /// <summary> 應用資料型態 </summary>
    public byte type;

    /// <summary> 下注卡機host端使用 經由卡機給予 </summary>
    public int mathTableID;

    /// <summary> 下注時間 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public char[] time;

    /// <summary> 下注前餘額 </summary>
    public ulong beforeCredit;

    /// <summary> 投幣金額 </summary>
    public uint addCredit;

    /// <summary> 洗分金額 </summary>
    public ulong washCredit;

    /// <summary> 總投入 </summary>
    public uint coinIn;

    /// <summary> 總贏分 </summary>
    public uint coinout;

    /// <summary> 運算機產生的隨機號碼 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] rng;

    /// <summary> 當前單注面額 </summary>
    public double denom;

    /// <summary> 下注後餘額 </summary>
    public ulong credit;

    public byte line;

    /// <summary> 總下注 </summary>
    public uint bet;

    /// <summary> 本轉總贏分 </summary>
    public uint win;

    /// <summary> 遊戲結束時獲得獎項金額 </summary>
    public uint currentWin;

    /// <summary>
    /// denom arrives as a float and is widened to double. Cents-style values such as 0.01 therefore
    /// carry the float rounding error into the stored double.
    /// </summary>
    public strFortunesBaseGameHistory(
        byte type,
        int mathTableID,
        char[] time,
        uint[] rng,
        ulong beforeCredit,
        uint addCredit,
        ulong washCredit,
        uint coinIn,
        uint coinout,
        float denom,
        ulong credit,
        byte line,
        uint bet,
        uint win,
        uint currentWin)
    {
        this.type = type;
        this.mathTableID = mathTableID;
        // For marshalling, time must hold 20 elements and rng must hold 5, matching their
        // SizeConst. Arrays are stored by reference here, not copied.
        this.time = time;
        this.beforeCredit = beforeCredit;
        this.addCredit = addCredit;
        this.washCredit = washCredit;
        this.coinIn = coinIn;
        this.coinout = coinout;
        this.rng = rng;
        this.denom = denom;
        this.credit = credit;
        this.line = line;
        this.bet = bet;
        this.win = win;
        this.currentWin = currentWin;
    }
}
