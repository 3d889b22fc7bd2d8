/// <summary>
/// I free game recovery.
/// </summary>
public interface IFreeGameRecovery
{
	uint win{get; set;}
	/// <summary>
	/// Byte counts, range 0–255, like the other free-game counters.
	/// </summary>
	byte retriggerBase{get; set;}
	byte freeMaxTimes{get; set;}
	byte freeCurrentTimes{get; set;}
	uint[] rng{get; set;}

	void setData(IFreeGameRecovery data);
}
