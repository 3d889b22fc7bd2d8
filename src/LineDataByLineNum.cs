/*
 * Gives each of 50 lines a display colour and a file name string through the three ILineData
 * methods, with all tables filled once in the constructor. Callers pass a zero-based index from 0
 * to 49. getLineColorByLineNum also accepts -1 for a separate C1 colour. Any other value outside
 * that range throws IndexOutOfRangeException from the array access. The fields are protected, so a
 * subclass can replace the tables after this constructor runs.
 */
using UnityEngine;

public class LineDataByLineNum : ILineData
{
	/// <summary>
	/// Returned unchanged by getColorByNormalType and does not depend on any line.
	/// </summary>
	protected Color32 normalType;
	protected Color32[] linesColor;
	/// <summary>
	/// Used only for lineNum -1, outside the 50-entry table.
	/// </summary>
	protected Color32 c1Color;
	protected string[] fileNames;

	/// <summary>
	/// Each instance allocates its own arrays, so editing one instance's tables does not affect
	/// another.
	/// </summary>
	public LineDataByLineNum ()
	{

		c1Color = new Color32(255,255,0,255);


		// Fully opaque like every colour in the table; only the RGB parts differ between entries.
		normalType=new Color32(0,0 ,0 ,255 );

		// Indexes 0 and 8 hold the same colour, as do 10 and 30, so those lines cannot be told
		// apart by colour alone.
		linesColor = new Color32[50];
		linesColor [0] = new Color32 (191, 11, 74, 255);
		linesColor [1] = new Color32 (111, 191, 165, 255);
		linesColor [2] = new Color32 (10, 110, 189, 255);
		linesColor [3] = new Color32 (181, 108, 95, 255);
		linesColor [4] = new Color32 (187, 90, 165, 255);
		linesColor [5] = new Color32 (193, 195, 119, 255);
		linesColor [6] = new Color32 (13, 143, 193, 255);
		linesColor [7] = new Color32 (165, 155, 113, 255);
		linesColor [8] = new Color32 (191, 11, 74, 255);
		linesColor [9] = new Color32 (186, 190, 139, 255);
		linesColor [10] = new Color32 (189, 190, 190, 255);
		linesColor [11] = new Color32 (154, 60, 185, 255);
		linesColor [12] = new Color32 (189, 53, 52, 255);
		linesColor [13] = new Color32 (184, 127, 21, 255);
		linesColor [14] = new Color32 (188, 41, 140, 255);
		linesColor [15] = new Color32 (125, 183, 96, 255);
		linesColor [16] = new Color32 (7, 67, 196, 255);
		linesColor [17] = new Color32 (114, 211, 73, 255);
		linesColor [18] = new Color32 (76, 168, 91, 255);
		linesColor [19] = new Color32 (191, 14, 78, 255);
		linesColor [20] = new Color32 (201, 18, 24, 255);
		linesColor [21] = new Color32 (190, 124, 126, 255);
		linesColor [22] = new Color32 (58, 191, 159, 255);
		linesColor [23] = new Color32 (129, 145, 199, 255);
		linesColor [24] = new Color32 (190, 185, 14, 255);
		linesColor [25] = new Color32 (51, 182, 100, 255);
		linesColor [26] = new Color32 (182, 122, 193, 255);
		linesColor [27] = new Color32 (178, 112, 138, 255);
		linesColor [28] = new Color32 (190, 105, 14, 255);
		linesColor [29] = new Color32 (164, 89, 188, 255);
		linesColor [30] = new Color32 (189, 190, 190, 255);
		linesColor [31] = new Color32 (2, 192, 140, 255);
		linesColor [32] = new Color32 (182, 3, 141, 255);
		linesColor [33] = new Color32 (176, 156, 188, 255);
		linesColor [34] = new Color32 (177, 188, 86, 255);
		linesColor [35] = new Color32 (190, 118, 5, 255);
		linesColor [36] = new Color32 (134, 128, 187, 255);
		linesColor [37] = new Color32 (190, 141, 81, 255);
		linesColor [38] = new Color32 (165, 190, 35, 255);
		linesColor [39] = new Color32 (123, 191, 131, 255);
		linesColor [40] = new Color32 (166, 177, 190, 255);
		linesColor [41] = new Color32 (187, 163, 66, 255);
		linesColor [42] = new Color32 (91, 128, 191, 255);
		linesColor [43] = new Color32 (150, 153, 191, 255);
		linesColor [44] = new Color32 (191, 85, 72, 255);
		linesColor [45] = new Color32 (169, 73, 170, 255);
		linesColor [46] = new Color32 (93, 182, 87, 255);
		linesColor [47] = new Color32 (181, 79, 68, 255);
		linesColor [48] = new Color32 (92, 180, 190, 255);
		linesColor [49] = new Color32 (193, 157, 45, 255);


		// Lines share names in pairs or groups: indexes 8, 9, 18 and 19 all return LINE9_10_20,
		// and indexes 14, 15, 40 and 41 return LINE15_16_41_42.
		fileNames=new string[50];
		// Indexes 0 through 3 map to one name, so getLineFileNameByLineNum(2) returns LINE1_2_3_4.
		fileNames [0] = "LINE1_2_3_4";
		fileNames [1] = "LINE1_2_3_4";
		fileNames [2] = "LINE1_2_3_4";
		fileNames [3] = "LINE1_2_3_4";
		fileNames [4] = "LINE5_6";
		fileNames [5] = "LINE5_6";
		fileNames [6] = "LINE7_8";
		fileNames [7] = "LINE7_8";
		fileNames [8] = "LINE9_10_20";
		fileNames [9] = "LINE9_10_20";
		fileNames [10] = "LINE11_12";
		fileNames [11] = "LINE11_12";
		fileNames [12] = "LINE13_14";
		fileNames [13] = "LINE13_14";
		fileNames [14] = "LINE15_16_41_42";
		fileNames [15] = "LINE15_16_41_42";
		fileNames [16] = "LINE17_18";
		fileNames [17] = "LINE17_18";
		fileNames [18] = "LINE9_10_20";
		fileNames [19] = "LINE9_10_20";
		fileNames [20] = "LINE21_22";
		fileNames [21] = "LINE21_22";
		fileNames [22] = "LINE23_24";
		fileNames [23] = "LINE23_24";
		fileNames [24] = "LINE25_26";
		fileNames [25] = "LINE25_26";
		fileNames [26] = "LINE27_28";
		fileNames [27] = "LINE27_28";
		fileNames [28] = "LINE29_30";
		fileNames [29] = "LINE29_30";
		fileNames [30] = "LINE31_32";
		fileNames [31] = "LINE31_32";
		fileNames [32] = "LINE33_34";
		fileNames [33] = "LINE33_34";
		fileNames [34] = "LINE35_36";
		fileNames [35] = "LINE35_36";
		fileNames [36] = "LINE37_38";
		fileNames [37] = "LINE37_38";
		fileNames [38] = "LINE39_40";
		fileNames [39] = "LINE39_40";
		fileNames [40] = "LINE15_16_41_42";
		fileNames [41] = "LINE15_16_41_42";
		fileNames [42] = "LINE43_44";
		fileNames [43] = "LINE43_44";
		fileNames [44] = "LINE45_46";
		fileNames [45] = "LINE45_46";
		fileNames [46] = "LINE47_48";
		fileNames [47] = "LINE47_48";
		fileNames [48] = "LINE49_50";
		fileNames [49] = "LINE49_50";

	}

	/// <summary>
	/// Checks for -1 before indexing because the table has no slot for it. For example, lineNum 0
	/// returns the first table colour and 49 returns the last.
	/// </summary>
	public Color32 getLineColorByLineNum(int lineNum)
	{
		//C1 has no number

		if (lineNum == -1) {
			//just for C1
			return c1Color;
		} else {
			return linesColor [lineNum];
		}

	}

	public Color32 getColorByNormalType()
	{
		return normalType;
	}

	/// <summary>
	/// Has no -1 case, so calling it with the C1 value throws IndexOutOfRangeException.
	/// </summary>
	public string getLineFileNameByLineNum(int lineNum)
	{
		return fileNames[lineNum];
	}
}
