/// <summary>
/// I free select game history.
/// </summary>
public interface IFreeSelectGameHistory
{
	char[] time{ get; set;}
	uint[] multipliers{ get; set;}
	int[] times{ get; set;}
	/// <summary>
	/// These are bytes. If they are used as indexes, only the first 256 entries are reachable.
	/// </summary>
	byte multiplierIndex{ get; set;}
	byte timeIndex{ get; set;}

	void setData(IFreeSelectGameHistory data);
}
