using UnityEngine;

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
    protected string[] fileNames;
    //參考配置代号--->FortunesLovelyFruit_LinesColors1类Start结束

    //取得對應線條顏色的方法
    public Color32 getLineColorByLineNum(int lineNum)
    {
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
        return fileNames[lineNum];
    }
}
