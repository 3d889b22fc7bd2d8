/*
 * Keeps the base and free game reel strips as ArrayLists, along with the grid size. Each getter
 * casts the entry at a reel index to uint[], so an entry of another type throws
 * InvalidCastException and an index out of range throws ArgumentOutOfRangeException.
 */
using UnityEngine;
using System.Collections;

public class WebMathStrips : IMathStrips
{
	[Inject]
	public IFunctionSetting funData  {get;set;}

	public WebMathStrips (){
		baseGameStripList = new ArrayList ();
		freeGameStripList = new ArrayList (); 
		 
	}

	public ArrayList baseGameStripList {
		get;
		set;
	}

	public ArrayList freeGameStripList {
		get;
		set;
	}

	public string[] strSymbolID {
		get;
		set;
	}

	public int reelXCount {
		get;
		set;
	}

	public int reelYCount {
		get;
		set;
	}

	public uint[] getBaseGameStripByReelNum(int reelNum)
	{

		return (uint[])baseGameStripList [reelNum];
	}

	public uint[] getFreeGameStripByReelNum(int reelNum)
	{
		return (uint[])freeGameStripList [reelNum];
	}
}
