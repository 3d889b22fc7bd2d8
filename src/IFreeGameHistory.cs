/// <summary>
/// I free game history.
/// </summary>
public interface IFreeGameHistory
{
	int mathTableID{get; set;}
	char[] time{get; set;}
	uint[] rng{get; set;}
	double denom{get; set;}
	ulong credit{get; set;}
	byte line{get; set;}
	uint bet{get; set;}
	uint win{get; set;}
	uint currentWin{get; set;}
	/// <summary>
	/// freeMultiplier, freeMaxTimes and freeCurrentTimes are bytes, so each holds 0 to 255, while
	/// win amounts are uint and credit is ulong.
	/// </summary>
	byte freeMultiplier{get; set;}
	byte freeMaxTimes{get; set;}
	byte freeCurrentTimes{get; set;}

	void setData(IFreeGameHistory data);
}
