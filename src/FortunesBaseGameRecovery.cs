using System.Runtime.InteropServices;
using UnityEngine;

//單線版&多線版
public class FortunesBaseGameRecovery : IBaseGameRecovery
{
    public FortunesBaseGameRecovery() { }

    /// <summary> 投幣金額 </summary>
    public uint addCredit { get; set; }
    /// <summary> 洗分金額 </summary>
    public ulong washCredit { get; set; }
    /// <summary> 總投入 </summary>
    public uint coinIn { get; set; }
    /// <summary> 總贏分 </summary>
    public uint coinout { get; set; }

    /// <summary> 二代機會紀錄是否有進入免費遊戲,目前DEMO先以此恢復免費遊戲 </summary>
    public bool hadIntoFree { get; set; }

    /// <summary> 運算機是否有將隨機數先算出來 </summary>
    public bool haveRng { get; set; }
    /// <summary> 運算機產生的隨機卷軸號碼 </summary>
    public uint[] rng { get; set; }

    /// <summary> 列印資料至卡機狀態的指標 </summary>
    public byte denomIndex { get; set; }
    /// <summary> 下注前餘額 </summary>
    public ulong beforeCredit { get; set; }
    /// <summary> 下注後餘額 </summary>
    public ulong credit { get; set; }
    /// <summary> 當局轉分(等於credit) </summary>
    public double cash { get; set; }



    /// <summary> 玩家選擇的壓注線(Ex:1~25) </summary>
    public byte line { get; set; }
    /// <summary>
    /// Byte index into the bet table; the table itself lives elsewhere.
    /// </summary>
    public byte betIndex { get; set; }
    /// <summary> 聲音大小 </summary>
    public float voiceLevel { get; set; }
    /// <summary> 語系 </summary>
    public char[] language { get; set; }

    /// <summary> 累積押注金額 </summary>
    public ulong sumWinAmount { get; set; }
    /// <summary> 累積押注金額(赢得免费游戏) </summary>
    public ulong sumFreeWinAmount { get; set; }
    /// <summary> 累積比倍訂注金額 </summary>
    public ulong sumGambleAmount { get; set; }
    /// <summary> The round's win lines, as JSON </summary>
    public char[] winLines { get; set; }

    /// <summary>
    /// Fills the class from the stored snapshot. Arrays such as rng and language are shared, not
    /// copied.
    /// </summary>
    public void setData(strFortunesBaseGameRecovery data)
    {
        addCredit = data.addCredit;
        washCredit = data.washCredit;
        coinIn = data.coinIn;
        coinout = data.coinout;

        hadIntoFree = data.hadIntoFree;
        haveRng = data.haveRng;
        rng = data.rng;

        denomIndex = data.denomIndex;
        beforeCredit = data.beforeCredit;
        credit = data.credit;
        cash = data.cash;

        line = data.line;
        betIndex = data.betIndex;
        voiceLevel = data.voiceLevel;
        language = data.language;

        sumWinAmount = data.sumWinAmount;
        sumFreeWinAmount = data.sumFreeWinAmount;
        sumGambleAmount = data.sumGambleAmount;
        winLines = data.winLines;
    }

    /// <summary>
    /// Copies from another live snapshot using the same field set.
    /// </summary>
    public void setData(IBaseGameRecovery data)
    {
        addCredit = data.addCredit;
        washCredit = data.washCredit;
        coinIn = data.coinIn;
        coinout = data.coinout;

        hadIntoFree = data.hadIntoFree;
        haveRng = data.haveRng;
        rng = data.rng;

        denomIndex = data.denomIndex;
        beforeCredit = data.beforeCredit;
        credit = data.credit;
        cash = data.cash;

        line = data.line;
        betIndex = data.betIndex;
        voiceLevel = data.voiceLevel;
        language = data.language;

        sumWinAmount = data.sumWinAmount;
        sumFreeWinAmount = data.sumFreeWinAmount;
        sumGambleAmount = data.sumGambleAmount;
        winLines = data.winLines;
    }
}

/// <summary>
/// Field order fixes the stored byte image. addCredit, a uint, is followed by washCredit, a ulong,
/// so Pack 4 places washCredit at offset 4 with no extra padding. Reordering either one moves every
/// later field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strFortunesBaseGameRecovery
{
    /// <summary> 投幣金額 </summary>
    public uint addCredit;
    /// <summary> 洗分金額 </summary>
    public ulong washCredit;
    /// <summary> 總投入 </summary>
    public uint coinIn;
    /// <summary> 總贏分 </summary>
    public uint coinout;

    /// <summary> 二代機會紀錄是否有進入免費遊戲,目前DEMO先以此恢復免費遊戲 </summary>
    public bool hadIntoFree;

    /// <summary> 運算機是否有將隨機數先算出來 </summary>
    public bool haveRng;
    /// <summary> 運算機產生的隨機卷軸號碼 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public uint[] rng;

    /// <summary> 列印資料至卡機狀態的指標 </summary>
    public byte denomIndex;
    /// <summary> 下注前餘額 </summary>
    public ulong beforeCredit;
    /// <summary> 下注後餘額 </summary>
    public ulong credit;
    /// <summary> 當局轉分(等於credit) </summary>
    public double cash;


    /// <summary> 玩家選擇的壓注線(Ex:1~25) </summary>
    public byte line;
    public byte betIndex;
    /// <summary> 聲音大小 </summary>
    public float voiceLevel;
    /// <summary> 語系 </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public char[] language;

    /// <summary> 累積押注金額 </summary>
    public ulong sumWinAmount;
    /// <summary> 累積押注金額(赢得免费游戏) </summary>
    public ulong sumFreeWinAmount;
    /// <summary> 累積比倍訂注金額 </summary>
    public ulong sumGambleAmount;
    /// <summary> The round's win lines, as JSON </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16384)]
    public char[] winLines;

    /// <summary>
    /// rng must hold 5 elements and language must hold 2 to marshal. Note that the parameter order
    /// here differs from the field order.
    /// </summary>
    public strFortunesBaseGameRecovery(
        uint[] rng,
        char[] language,
        uint addCredit,
        ulong washCredit,
        uint coinIn,
        uint coinout,
        byte denomIndex,
        ulong credit,
        byte line,
        byte betIndex,
        float voiceLevel,
        ulong sumWinAmount,
        ulong sumFreeWinAmount,
        ulong sumGambleAmount,
        bool hadIntoFree,
        bool haveRng,
        ulong beforeCredit,
        double cash)
    {
        this.addCredit = addCredit;
        this.washCredit = washCredit;
        this.coinIn = coinIn;
        this.coinout = coinout;

        this.rng = rng;

        this.denomIndex = denomIndex;
        this.credit = credit;
        this.line = line;
        this.betIndex = betIndex;
        this.voiceLevel = voiceLevel;
        this.language = language;

        this.sumWinAmount = sumWinAmount;
        this.sumFreeWinAmount = sumFreeWinAmount;
        this.sumGambleAmount = sumGambleAmount;

        this.hadIntoFree = hadIntoFree;
        this.haveRng = haveRng;
        this.beforeCredit = beforeCredit;
        this.cash = cash;
    }
}
