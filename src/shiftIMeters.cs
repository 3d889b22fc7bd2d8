/// <summary>
/// Shift-level set of the same eight bet, win and gamble totals found in IMeters, also loaded
/// through setData from strMeters.
/// </summary>
public interface shiftIMeters
{
	ulong BetCredit { get; set; }
	ulong WinCredit { get; set; }
	ulong BetTimes { get; set; }
	ulong WinTimes { get; set; }
	ulong GamebleBetCredit { get; set; }
	ulong GamebleWinCredit { get; set; }
	ulong GamebleBetTimes { get; set; }
	ulong GambleWinTimes { get; set; }
	void setData(strMeters data);
}
