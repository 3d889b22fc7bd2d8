/// <summary>
/// Maps a payline number to its color and file name, plus a default color.
/// </summary>
public interface ILineData
{
    UnityEngine.Color32 getLineColorByLineNum(int lineNum);

    UnityEngine.Color32 getColorByNormalType();

    string getLineFileNameByLineNum(int lineNum);
}
