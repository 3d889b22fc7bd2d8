/// <summary>
/// Base and free reel strips as untyped ArrayLists, symbol names, grid width and height, and
/// per-reel strip getters.
/// </summary>
public interface IMathStrips
{
    System.Collections.ArrayList baseGameStripList { get; set; }
	System.Collections.ArrayList freeGameStripList { get; set; }

	string[] strSymbolID { get; set; }
	int reelXCount { get; set;}
	int reelYCount { get; set;}

	uint[] getBaseGameStripByReelNum(int reelNum);
	uint[] getFreeGameStripByReelNum(int reelNum);
}
