/// <summary>
/// credit meters.
/// </summary>
public interface ICreditMeters
{
	ulong CreditIn{ get; set;}

	ulong CreditOut{ get; set;}

	ulong CoinIn{ get; set;}

	ulong CoinOut{ get; set;}

	/// <summary>
	/// All four meters are ulong; setData takes a strCreditMeters rather than another
	/// ICreditMeters.
	/// </summary>
	void setData(strCreditMeters data);
}
