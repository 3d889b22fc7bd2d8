// Stands for the setting records of the cabinet platform library (namespace Platform): the coin
// and function settings kept as the index of each chosen value, and the last-change times.
namespace Platform
{
	/// <summary>Index of the chosen value of each coin and attendant setting.</summary>
	public struct infCoinSetting
	{
		public int CoinWay1, CoinWay2, CoinWay3;
		public int TAInhibit, TA1, TA2, TA3, TA4;
		public int KeyIn, KeyOut, CoinOut, CoinOutSwitch;
	}

	/// <summary>Index of the chosen value of each function setting the platform cycles.</summary>
	public struct infFunctionSetting
	{
		public int DoubleUpRTP, MaxBetMultipleLimit, MinBetMultipleLimit, DoubleUpTimesLimit, Denomination;
	}

	/// <summary>When each kind of change last happened.</summary>
	public struct infRecordsSetting
	{
		public udsTime LastInitMachineTime;
		public udsTime LastModifyCoinSetingTime;
		public udsTime LastModifyRTPSettingTime;
		public udsTime LastModifyFunctionSettingTime;
		public udsTime LastOpenFrontDoorTime;
		public udsTime LastOpenBackDoorTime;
		public udsTime LastMachinePowerOnTime;
		public udsTime LastClearShiftRecordsTime;
		public udsTime LastClearAuditTime;
	}

	public struct udsTime
	{
		public byte Month, Day, Hour, Minute;
	}
}
