/*
 * Supplies line display data from fixed tables: a normal colour for lines the player did not
 * trigger, a five-entry colour table and a fifty-entry table of line-art file names. Each getter
 * is a direct array lookup with no range check.
 */
using UnityEngine;

/// <summary>
/// The tables are protected fields, so a subclass can swap colours or file names without overriding
/// the getters.
/// </summary>
public class LineData : ILineData
{
    //参考配置代号--->FortunesLovelyFruit_LinesColors1类Start
    protected Color32 normalType = new Color32(0, 0, 0, 255);

    //linesColor数组存储的索引事实上代表玩家下线的个数,而非代表当前第几条线
    protected Color32[] linesColor = new Color32[]
    {
        new Color32(255, 0, 255, 255),      // 下一条線
        new Color32(255, 209, 5, 255),      // Scatter
        new Color32(255, 221, 51, 255),     // Bonus
        new Color32(255, 0, 0, 255),        // 玩家中獎條件
        new Color32(0, 255, 255, 255),      // 未中獎只連線 
    };

    /// <summary> 參考配置代号--->FortunesLovelyFruit_Line預存檔名 </summary>
    // The line art is shared: the same file names as LineDataByLineNum, by zero-based line number.
    protected string[] fileNames = new string[]
    {
        "LINE1_2_3_4", "LINE1_2_3_4", "LINE1_2_3_4", "LINE1_2_3_4", "LINE5_6", "LINE5_6", "LINE7_8", "LINE7_8", "LINE9_10_20", "LINE9_10_20",
        "LINE11_12", "LINE11_12", "LINE13_14", "LINE13_14", "LINE15_16_41_42", "LINE15_16_41_42", "LINE17_18", "LINE17_18", "LINE9_10_20", "LINE9_10_20",
        "LINE21_22", "LINE21_22", "LINE23_24", "LINE23_24", "LINE25_26", "LINE25_26", "LINE27_28", "LINE27_28", "LINE29_30", "LINE29_30",
        "LINE31_32", "LINE31_32", "LINE33_34", "LINE33_34", "LINE35_36", "LINE35_36", "LINE37_38", "LINE37_38", "LINE39_40", "LINE39_40",
        "LINE15_16_41_42", "LINE15_16_41_42", "LINE43_44", "LINE43_44", "LINE45_46", "LINE45_46", "LINE47_48", "LINE47_48", "LINE49_50", "LINE49_50",
    };
    //參考配置代号--->FortunesLovelyFruit_LinesColors1类Start结束

    //取得對應線條顏色的方法
    public Color32 getLineColorByLineNum(int lineNum)
    {
        // Valid indexes are 0 to 4; any other value throws IndexOutOfRangeException.
        return linesColor[lineNum];
    }

    //取得所有線條中非玩家觸發線條的顏色
    public Color32 getColorByNormalType()
    {
        return normalType;
    }

    //取得對應線條預存的檔名(參考配置代号--->FortunesLovelyFruit_Line預存檔名類)
    public string getLineFileNameByLineNum(int lineNum)
    {
        // lineNum is zero-based, from 0 to 49. For example, 0 gives LINE1_2_3_4 and 18 gives
        // LINE9_10_20, so several lines share one file. Outside that range the lookup throws.
        return fileNames[lineNum];
    }
}
