/// <summary>
/// Shift credit and coin in and out totals as ulongs, loaded through setData from strCreditMeters.
/// </summary>
public interface shiftICreditMeters
{
	ulong CreditIn { get; set; }
	ulong CreditOut { get; set; }
	ulong CoinIn { get; set; }
	ulong CoinOut { get; set; }
	void setData (strCreditMeters data);
}
