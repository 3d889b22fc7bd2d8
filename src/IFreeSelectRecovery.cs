/// <summary>
/// I free select recovery.
/// </summary>
public interface IFreeSelectRecovery
{
	uint[] multipliers{get; set;}
	int[] times{get; set;}
	byte multiplierIndex{get; set;}
	byte timeIndex{get; set;}
	/// <summary>
	/// Typed int rather than an enum, so the contract gives no range for it.
	/// </summary>
	int selectState{get; set;}

	void setData(IFreeSelectRecovery data);
}
