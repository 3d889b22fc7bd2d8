/// <summary>
/// Gateway to the machine platform: connect and dispose, an exception flag and log string, and
/// coin, function, RTP and limit getters that each take a bool isNext. It also covers button output
/// and input by byte index, storage erase by password, and history records for base, free-select,
/// free and gamble rounds. Each recovery kind, from game flow state to base, select, free and
/// gamble data, has a save call taking an interface and a load call returning that same interface.
/// Event logs, meters, menu passwords, poker history, credit meters and accounting settings round
/// it out. Save, write and set calls report their outcome as a bool.
/// </summary>
public interface IPlatFormService
{
    bool m_IsThrowEx { get; set; }
    string m_strExLog { get; set; }
	void connect();
	void Dispose();
	Platform.infRecordsSetting getRecordsSettingData ();
	//funciton setting
	Platform.infCoinSetting GetCoinSetting ();
	Platform.infFunctionSetting GetFunctionSetting ();
	int GetCoinWay1Value(bool isNext);
	int GetCoinWay2Value(bool isNext);
	int GetCoinWay3Value(bool isNext);
	string GetTAInhibit(bool isNext);
	int GetTA1Value(bool isNext);
	int GetTA2Value(bool isNext);
	int GetTA3Value(bool isNext);
	int GetTA4Value(bool isNext);
	int GetKeyInValue(bool isNext);
	int GetKeyOutValue(bool isNext);
	int GetCoinOutValuse(bool isNext);
	string GetCoinOutSwitchValuse(bool isNext);

	bool SetCoinSetting ();
	bool SetFunctionSetting ();
	string GetGameRTP(bool isNext);
	string GefDoubleUpRTP(bool isNext);
	ulong GetMaxCentLimit(bool isNext);
	int GetMaxBetMultipleLimit(bool isNext);
	string GetMinBetMultipleLimit(bool isNext);
	ulong GetMaxDoubleUpCentLimit(bool isNext);
	int GetDoubleUpTimesLimit(bool isNext);
	double GetDenomination(bool isNext);
	bool SetButtonOutputByID (byte index, byte bVoltage);
	byte GetButtonInputByID (byte index);
	bool EraseStorage (string pwd);
	//event record
	bool saveBaseHistory(IBaseGameHistory data);

	bool saveFreeSelectHistory (IFreeSelectGameHistory data);

	bool saveFreeHistory (IFreeGameHistory data);

	bool saveGambleHistory (IGambleGameHistory data);
	bool updateBaseHistory(IBaseGameHistory data);
	object readBaseHistory (int index);
	int readHistoryCount ();
	Platform.clsPlatform con { get; set; }
	bool updateCurrentGameFlowState(IRecoveryGameState data);
	IRecoveryGameState loadCurrentGameFlowState();
	bool saveBaseGameRecoveryData(IBaseGameRecovery data);
	IBaseGameRecovery loadBaseGameRecoveryData();
	bool saveSelectRecoveryData(IFreeSelectRecovery data);
	IFreeSelectRecovery loadSelectRecoveryData();
	bool saveFreeGameRecoveryData(IFreeGameRecovery data);
	IFreeGameRecovery loadFreeGameRecoveryData();
	bool saveGambleRecoveryData(IGambleRecovery data);
	IGambleRecovery loadGambleRecoveryData();
	//save event
	bool saveEvent(ITotalEvent data);
	ITotalEvent readEvent(int index);
	int readEventCount();
	//Meters
	bool saveMeters (IMeters data);
	bool saveMetersByFieldName (object data, string FieldName);
	bool InitShiftMeters ();
	bool readMeters ();
	bool saveMenuPwd (object data, string FieldName);
	IMenuPasswordSettingState readMenuPwd ();
    byte[] readPokerHistory ();
    bool WritePokerHistory (byte data);


    //Credit Meter
    bool ReadCreditMeter();
    bool WriteCreditMeterByFieldName(object data, string FieldName);
    bool InitShiftCreditMeter();

	bool saveAccountingSystemSetting(IWebsocketState data);
	bool readAccountingSystemSetting();
	bool saveFunctionSettingByFieldName(string FieldName);
	bool saveOutputMeterByFieldName (string FieldName);

}
