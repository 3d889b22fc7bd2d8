/// <summary>
/// Settings and session values for one game: credit limits, free-game limit, and bet, line and
/// denomination, each held as a list, a byte index and a current value. It also carries credit and
/// cash, gamble flags and limits, audio and language, help and logo page counts, and version
/// strings. Because the indexes are bytes, they can only address list positions 0 to 255.
/// </summary>
public interface IGameData
{
	string gameID { get; set; }
    float accuracy { get; set; }
    ulong MAX_SYSTEM_CREDIT { get; set; }
    ulong MIN_SYSTEM_CREDIT { get; set; }
	uint freegameTimesLimit { get; set; }

	int[] betList { get; set; }
	byte betIndex { get; set; }
	int bet { get; set; }

	int[] lineList { get; set; }
	byte lineIndex { get; set; }
	int line { get; set; }

	int[] denomList { get; set; }
	byte denomIndex { get; set; }
	double denom { get; set; }

	bool autoPlayOn { get; set; }

	long credit { get; set; }
	double cash { get; set; }
	bool havePlayGamble { get; set; }
	bool haveInGambleAndSaveHistory { get; set; }

	byte helpPageCount { get; set; }
	byte logoPageCount { get; set; }
	float voiceLevel { get; set; }
	byte voiceIndex { get; set; }
	string language { get; set; }
	byte gambleMaxTimesLimit { get; set; }
	byte gambleTimesLimit { get; set; }
	ulong gambleWinLimit { get; set; }
	bool freeRecoveryCanWriteHistory { get; set; }
	string gameMathVersion { get; set; }
	string gameVersion { get; set; }
	string iosStartMsg { get; set; }
}
