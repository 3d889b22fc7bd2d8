/// <summary>
/// Basic history
/// </summary>
public interface IBaseGameHistory
{
	int mathTableID{get; set;}
	char[] time{get; set;}
	ulong beforeCredit{get; set;}
	/// <summary>
	/// addCredit and historyAddCredit are uint, while washCredit, historyWashCredit, beforeCredit
	/// and credit are ulong, so moving a credit into an add field needs an explicit narrowing cast.
	/// </summary>
	uint addCredit{get; set;}
	ulong washCredit{get; set;}
	uint historyAddCredit{get; set;}
	ulong historyWashCredit{get; set;}
	uint coinIn{get; set;}
	uint coinout{get; set;}
	uint[] rng{get; set;}
	double denom{get; set;}
	ulong credit{get; set;}
	byte line{get; set;}
	uint bet{get; set;}
	uint win{get; set;}
	uint currentWin{get; set;}

	void setData(IBaseGameHistory data);
	void backupData();
	void resetData();
}
