/*
 * Stores per-reel icon indexes, stop indexes and lock flags, plus a locked count.
 */
using UnityEngine;

public class ReelData : IReelData
{

	public ReelData ()
	{
	}
	 
	public int[] nowIconIndex {
		get;
		set;
	}

	public int[] stopIndex {
		get;
		set;
	}

	public bool[] reelLocked {
		get;
		set;
	}

	public int reelLockedCount {
		get;
		set;
	}
}
