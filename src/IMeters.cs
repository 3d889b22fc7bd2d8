/// <summary>
/// Eight unsigned 64-bit totals of bet and win credit and counts for main and gamble play, loaded
/// through setData from strMeters.
/// </summary>
public interface IMeters
{
    ulong BetCredit { get; set; }

    ulong WinCredit { get; set; }

    ulong BetTimes { get; set; }

    ulong WinTimes { get; set; }

    ulong GamebleBetCredit { get; set; }

    ulong GamebleWinCredit { get; set; }

    ulong GamebleBetTimes { get; set; }

    ulong GambleWinTimes { get; set; }

		void setData (strMeters data);
}
