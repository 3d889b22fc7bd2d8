/// <summary>
/// I base game recovery.
/// </summary>
public interface IBaseGameRecovery
{
	uint addCredit{get; set;}
	ulong washCredit{get; set;}
	uint coinIn{get; set;}
	uint coinout{get; set;}
	bool hadIntoFree{get; set;}
	bool haveRng{get; set;}
	uint[] rng{get; set;}
	/// <summary>
	/// Recovery stores byte indexes here, where history stores the denom value itself. The index is
	/// meaningful only against the same denom list.
	/// </summary>
	byte denomIndex{get; set;}
	ulong beforeCredit{get; set;}
	ulong credit{get; set;}
	double cash{get; set;}
	byte line{get; set;}
	byte betIndex{get; set;}
	float voiceLevel{get; set;}
	char[] language{get; set;}
	ulong sumWinAmount{get; set;}
	ulong sumFreeWinAmount{get; set;}
	ulong sumGambleAmount{get; set;}
	/// <summary> The round's win lines, as JSON </summary>
	char[] winLines{get; set;}

	void setData(IBaseGameRecovery data);
}
