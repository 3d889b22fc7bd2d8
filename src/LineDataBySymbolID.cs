/*
 * Implements the same three ILineData lookups as LineDataByLineNum, but with a 13-entry colour
 * table. Its 50 file names and its opaque normal colour match that class. Both lookups index their
 * arrays directly with lineNum, with no -1 case.
 */
using UnityEngine;

public class LineDataBySymbolID : ILineData
{
	/// <summary>
	/// Fields are private, unlike in LineDataByLineNum, so a subclass cannot swap these tables.
	/// </summary>
	private Color32 normalType;
	private Color32[] linesColor;

	private string[] fileNames;

	public LineDataBySymbolID ()
	{


		normalType=new Color32(0,0 ,0 ,255 );

		// Valid colour indexes are 0 to 12. lineNum 13 or above, or any negative value, throws
		// IndexOutOfRangeException, even though the file names go up to 49.
		linesColor = new Color32[13];
		linesColor [0] = new Color32 (255, 201, 51, 255);
		linesColor [1] = new Color32 (255, 231, 51, 255);
		linesColor [2] = new Color32 (250, 250, 0, 255);
		linesColor [3] = new Color32 (250, 0, 62, 255);
		linesColor [4] = new Color32 (192, 0, 250, 255);
		linesColor [5] = new Color32 (250, 196, 0, 255);
		linesColor [6] = new Color32 (189,63, 0, 255);
		linesColor [7] = new Color32 (250, 0, 0, 255);
		linesColor [8] = new Color32 (0, 79, 250, 255);
		linesColor [9] = new Color32 (146, 250, 0, 255);
		linesColor [10] = new Color32 (0, 255, 255, 255);
		linesColor [11] = new Color32 (72, 16, 183, 255);
		linesColor [12] = new Color32 (96, 47, 47, 255);

		// Same table as in LineDataByLineNum, entry for entry. Each class builds its own array, so
		// changing one does not change the other.
		fileNames=new string[50];
		fileNames[0] =  "LINE1_2_3_4";
		fileNames[1] =  "LINE1_2_3_4";
		fileNames[2] =  "LINE1_2_3_4";
		fileNames[3] =  "LINE1_2_3_4";
		fileNames[4] =  "LINE5_6";
		fileNames[5] =  "LINE5_6";
		fileNames[6] =  "LINE7_8";
		fileNames[7] =  "LINE7_8";
		fileNames[8] =  "LINE9_10_20";
		fileNames[9] =  "LINE9_10_20";
		fileNames[10] = "LINE11_12";
		fileNames[11] = "LINE11_12";
		fileNames[12] = "LINE13_14";
		fileNames[13] = "LINE13_14";
		fileNames[14] = "LINE15_16_41_42";
		fileNames[15] = "LINE15_16_41_42";
		fileNames[16] = "LINE17_18";
		fileNames[17] = "LINE17_18";
		fileNames[18] = "LINE9_10_20";
		fileNames[19] = "LINE9_10_20";
		fileNames[20] = "LINE21_22";
		fileNames[21] = "LINE21_22";
		fileNames[22] = "LINE23_24";
		fileNames[23] = "LINE23_24";
		fileNames[24] = "LINE25_26";
		fileNames[25] = "LINE25_26";
		fileNames[26] = "LINE27_28";
		fileNames[27] = "LINE27_28";
		fileNames[28] = "LINE29_30";
		fileNames[29] = "LINE29_30";
		fileNames[30] = "LINE31_32";
		fileNames[31] = "LINE31_32";
		fileNames[32] = "LINE33_34";
		fileNames[33] = "LINE33_34";
		fileNames[34] = "LINE35_36";
		fileNames[35] = "LINE35_36";
		fileNames[36] = "LINE37_38";
		fileNames[37] = "LINE37_38";
		fileNames[38] = "LINE39_40";
		fileNames[39] = "LINE39_40";
		fileNames[40] = "LINE15_16_41_42";
		fileNames[41] = "LINE15_16_41_42";
		fileNames[42] = "LINE43_44";
		fileNames[43] = "LINE43_44";
		fileNames[44] = "LINE45_46";
		fileNames[45] = "LINE45_46";
		fileNames[46] = "LINE47_48";
		fileNames[47] = "LINE47_48";
		fileNames[48] = "LINE49_50";
		fileNames[49] = "LINE49_50";

	}

	/// <summary>
	/// Returns the table entry at whatever index the caller passes, so the result depends only on
	/// that number.
	/// </summary>
	public Color32 getLineColorByLineNum(int lineNum)
	{
		return linesColor [lineNum];

	}

	public Color32 getColorByNormalType()
	{
		return normalType;
	}

	public string getLineFileNameByLineNum(int lineNum)
	{
		return fileNames[lineNum] ;
	}
}
