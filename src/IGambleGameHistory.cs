/// <summary>
/// I gamble game history.
/// </summary>
public interface IGambleGameHistory
{
	char[] time{ get;set; }
	byte[] cardHistory{ get;set; }
	bool gambleResult{ get;set; }
	bool openCardColorIsBlack{ get;set; }
	bool playerSelectColorIsBlack{ get;set; }
	/// <summary>
	/// gambleTimeLimit and cardColor are single bytes, the two win fields are uint, and credit and
	/// gambleWinLimit are ulong, so gambleWinLimit can hold values beyond what win and gambleWin
	/// can.
	/// </summary>
	byte gambleTimeLimit{ get;set; }
	byte cardColor{ get;set; }
	ulong credit{ get;set; }
	ulong gambleWinLimit{ get;set; }
	double denom{ get;set; }
	uint win{ get;set; }
	uint gambleWin{ get;set; }

	void setData(IGambleGameHistory data);
}
