using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Platform;

/// <summary>
/// Keeps the cabinet's records on the platform device: each record is the byte image of its
/// strXxx struct, so a load fills the data class through setData.
/// </summary>
public class DllPlatFormService : IPlatFormService
{
	// Record ids on the device; events and history keep one record per index.
	enum Rec { Coin, Function, FunctionSetting, Records, Meters, ShiftMeters, CreditMeters, ShiftCreditMeters, OutputMeters, Password, Accounting, GameFlow, BaseRecovery, SelectRecovery, FreeRecovery, GambleRecovery, Event, History, PokerHistory }
	// Kept in the type byte of each history record.
	enum HistoryType : byte { Base, FreeSelect, Free, Gamble }

	// Values each setting cycles through with isNext; a blank record holds the first. 0 shows as OFF.
	// Only the denominations are named elsewhere in the game; the other lists are this class's own.
	static readonly int[] CoinWays = { 1, 2, 5, 10, 0 };
	static readonly int[] TicketAcceptors = { 100, 500, 1000, 0 };
	static readonly int[] KeySteps = { 100, 500, 1000, 5000, 10000, 0 };
	static readonly string[] OnOff = { "OFF", "ON" };
	static readonly string[] DoubleUpRTPs = { "96", "97", "98", "99" };
	static readonly int[] MaxBetMultiples = { 10, 20, 50, 1, 5 };
	static readonly string[] MinBetMultiples = { "1", "2", "5", "10" };
	static readonly int[] DoubleUpTimes = { 5, 10, 0, 1, 3 };
	// The denomination picker's buttons (UBtn_Denom_*).
	static readonly double[] Denominations = { 0.01, 0.025, 0.05, 0.1, 0.25, 0.5, 1, 2.5, 5 };
	// Steps within GameData's MIN_SYSTEM_CREDIT..MAX_SYSTEM_CREDIT.
	static readonly ulong[] CentLimits = { 1000, 10000, 100000, 1000000, 10000000 };
	static readonly ulong[] DoubleUpCentLimits = { 0, 1000, 10000, 100000, 1000000 };

	[Inject]
	public ISystemObj systemobj { get; set; }
	[Inject]
	public IFunctionSetting funData { get; set; }
	[Inject]
	public IMenuPasswordSettingState pwdState { get; set; }
	[Inject]
	public IWebsocketState ws_state { get; set; }
	[Inject]
	public IMeters meters { get; set; }
	[Inject]
	public shiftIMeters shiftMeters { get; set; }
	[Inject]
	public ICreditMeters creditMeters { get; set; }
	[Inject]
	public shiftICreditMeters shiftCreditMeters { get; set; }
	[Inject]
	public IOutputMeters outputMeter { get; set; }

	public bool m_IsThrowEx { get; set; }
	public string m_strExLog { get; set; }
	public clsPlatform con { get; set; }

	infCoinSetting coin;
	infFunctionSetting function;
	infRecordsSetting records;

	public void connect()
	{
		try
		{
			con = new clsPlatform();
			con.Open();
			coin = Load<infCoinSetting>(Rec.Coin);
			function = Load<infFunctionSetting>(Rec.Function);
			records = Load<infRecordsSetting>(Rec.Records);
			// No other member reads the function settings back.
			funData.setData(Load<strFunctionSetting>(Rec.FunctionSetting));
			Stamp(ref records.LastMachinePowerOnTime);
			systemobj.PlatformReady = true;
		}
		catch (Exception ex)
		{
			m_IsThrowEx = true;
			m_strExLog = ex.ToString();
		}
	}

	public void Dispose()
	{
		con = null;
		systemobj.PlatformReady = false;
	}

	public infRecordsSetting getRecordsSettingData()
	{
		return records;
	}

	#region coin and function settings
	public infCoinSetting GetCoinSetting()
	{
		return coin;
	}

	public infFunctionSetting GetFunctionSetting()
	{
		return function;
	}

	public int GetCoinWay1Value(bool isNext) { return Next(CoinWays, ref coin.CoinWay1, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetCoinWay2Value(bool isNext) { return Next(CoinWays, ref coin.CoinWay2, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetCoinWay3Value(bool isNext) { return Next(CoinWays, ref coin.CoinWay3, isNext, ref records.LastModifyCoinSetingTime); }
	public string GetTAInhibit(bool isNext) { return Next(OnOff, ref coin.TAInhibit, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetTA1Value(bool isNext) { return Next(TicketAcceptors, ref coin.TA1, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetTA2Value(bool isNext) { return Next(TicketAcceptors, ref coin.TA2, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetTA3Value(bool isNext) { return Next(TicketAcceptors, ref coin.TA3, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetTA4Value(bool isNext) { return Next(TicketAcceptors, ref coin.TA4, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetKeyInValue(bool isNext) { return Next(KeySteps, ref coin.KeyIn, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetKeyOutValue(bool isNext) { return Next(KeySteps, ref coin.KeyOut, isNext, ref records.LastModifyCoinSetingTime); }
	public int GetCoinOutValuse(bool isNext) { return Next(CoinWays, ref coin.CoinOut, isNext, ref records.LastModifyCoinSetingTime); }
	public string GetCoinOutSwitchValuse(bool isNext) { return Next(OnOff, ref coin.CoinOutSwitch, isNext, ref records.LastModifyCoinSetingTime); }

	public bool SetCoinSetting()
	{
		return Write(Rec.Coin, 0, coin);
	}

	public bool SetFunctionSetting()
	{
		return Write(Rec.Function, 0, function);
	}

	/// <summary>
	/// The RTPs are the ones IFunctionSetting holds; isNext selects the next one.
	/// </summary>
	public string GetGameRTP(bool isNext)
	{
		if (funData.GameRTPArray == null || funData.GameRTPCount == 0)
			return string.Empty;
		if (isNext)
		{
			funData.SelectedGameRTP = (int)((funData.SelectedGameRTP + 1) % funData.GameRTPCount);
			Stamp(ref records.LastModifyRTPSettingTime);
			saveFunctionSettingByFieldName("SelectedGameRTP");
		}
		char[] rtp = funData.GameRTPArray[funData.SelectedGameRTP].GameRTP;
		return rtp == null ? string.Empty : new string(rtp).TrimEnd('\0');
	}

	public string GefDoubleUpRTP(bool isNext) { return Next(DoubleUpRTPs, ref function.DoubleUpRTP, isNext, ref records.LastModifyRTPSettingTime); }
	public int GetMaxBetMultipleLimit(bool isNext) { return Next(MaxBetMultiples, ref function.MaxBetMultipleLimit, isNext, ref records.LastModifyFunctionSettingTime); }
	public string GetMinBetMultipleLimit(bool isNext) { return Next(MinBetMultiples, ref function.MinBetMultipleLimit, isNext, ref records.LastModifyFunctionSettingTime); }
	public int GetDoubleUpTimesLimit(bool isNext) { return Next(DoubleUpTimes, ref function.DoubleUpTimesLimit, isNext, ref records.LastModifyFunctionSettingTime); }
	public double GetDenomination(bool isNext) { return Next(Denominations, ref function.Denomination, isNext, ref records.LastModifyFunctionSettingTime); }

	/// <summary>
	/// The limits are IFunctionSetting's; isNext steps to the next listed value above the current.
	/// </summary>
	public ulong GetMaxCentLimit(bool isNext)
	{
		if (isNext)
		{
			funData.MaxCentLimit = NextAbove(CentLimits, funData.MaxCentLimit);
			saveFunctionSettingByFieldName("MaxCentLimit");
		}
		return funData.MaxCentLimit;
	}

	public ulong GetMaxDoubleUpCentLimit(bool isNext)
	{
		if (isNext)
		{
			funData.MaxDoubleUpCentLimit = NextAbove(DoubleUpCentLimits, funData.MaxDoubleUpCentLimit);
			saveFunctionSettingByFieldName("MaxDoubleUpCentLimit");
		}
		return funData.MaxDoubleUpCentLimit;
	}

	public bool saveFunctionSettingByFieldName(string FieldName)
	{
		Stamp(ref records.LastModifyFunctionSettingTime);
		return Save(Rec.FunctionSetting, 0, typeof(strFunctionSetting), funData, FieldName);
	}

	// Returns the kept value; isNext first steps to the next one (wrapping), keeps it and stamps the change.
	T Next<T>(T[] values, ref int index, bool isNext, ref udsTime changed)
	{
		if (isNext)
		{
			index = (index + 1) % values.Length;
			Stamp(ref changed);
			SetCoinSetting();
			SetFunctionSetting();
		}
		return values[index];
	}

	static ulong NextAbove(ulong[] values, ulong current)
	{
		foreach (ulong v in values)
			if (v > current)
				return v;
		return values[0];
	}
	#endregion

	#region button board
	public bool SetButtonOutputByID(byte index, byte bVoltage)
	{
		return con.SetOutput(index, bVoltage);
	}

	public byte GetButtonInputByID(byte index)
	{
		return con.GetInput(index);
	}
	#endregion

	/// <summary>
	/// Clears every record, then keeps the time of the erase (which also clears the audit meters).
	/// </summary>
	public bool EraseStorage(string pwd)
	{
		coin = default(infCoinSetting);
		function = default(infFunctionSetting);
		records = default(infRecordsSetting);
		if (!con.Erase())
			return false;
		records.LastClearAuditTime = Now();
		Stamp(ref records.LastInitMachineTime);
		return true;
	}

	#region history
	public bool saveBaseHistory(IBaseGameHistory data) { return SaveHistory(-1, HistoryType.Base, typeof(strFortunesBaseGameHistory), data); }
	public bool saveFreeSelectHistory(IFreeSelectGameHistory data) { return SaveHistory(-1, HistoryType.FreeSelect, typeof(strFortunesSelectGameHistory), data); }
	public bool saveFreeHistory(IFreeGameHistory data) { return SaveHistory(-1, HistoryType.Free, typeof(strFortunesFreeGameHistory), data); }
	public bool saveGambleHistory(IGambleGameHistory data) { return SaveHistory(-1, HistoryType.Gamble, typeof(strFortunesGambleHistory), data); }

	/// <summary>
	/// Rewrites the latest base-game record.
	/// </summary>
	public bool updateBaseHistory(IBaseGameHistory data)
	{
		for (int i = readHistoryCount() - 1; i >= 0; i--)
			if (con.Read((int)Rec.History, i)[0] == (byte)HistoryType.Base)
				return SaveHistory(i, HistoryType.Base, typeof(strFortunesBaseGameHistory), data);
		return false;
	}

	/// <summary>
	/// index runs from 0 to readHistoryCount()-1; the object is the history class of the record's type.
	/// </summary>
	public object readBaseHistory(int index)
	{
		switch ((HistoryType)con.Read((int)Rec.History, index)[0])
		{
			case HistoryType.FreeSelect: { FortunesSelectGameHistory h = new FortunesSelectGameHistory(); h.setData(Load<strFortunesSelectGameHistory>(Rec.History, index)); return h; }
			case HistoryType.Free: { FortunesFreeGameHistory h = new FortunesFreeGameHistory(); h.setData(Load<strFortunesFreeGameHistory>(Rec.History, index)); return h; }
			case HistoryType.Gamble: { FortunesGambleHistory h = new FortunesGambleHistory(); h.setData(Load<strFortunesGambleHistory>(Rec.History, index)); return h; }
			default: { FortunesBaseGameHistory h = new FortunesBaseGameHistory(); h.setData(Load<strFortunesBaseGameHistory>(Rec.History, index)); return h; }
		}
	}

	public int readHistoryCount()
	{
		return con.Count((int)Rec.History);
	}

	// index -1 appends
	bool SaveHistory(int index, HistoryType type, Type t, object data)
	{
		if (index < 0)
			index = readHistoryCount();
		object rec = Record(Rec.History, index, t, data, null);
		t.GetField("type").SetValue(rec, (byte)type);
		return Write(Rec.History, index, rec);
	}

	public byte[] readPokerHistory()
	{
		return con.Read((int)Rec.PokerHistory, 0) ?? new byte[0];
	}

	public bool WritePokerHistory(byte data)
	{
		byte[] old = readPokerHistory();
		byte[] all = new byte[old.Length + 1];
		old.CopyTo(all, 0);
		all[old.Length] = data;
		return con.Write((int)Rec.PokerHistory, 0, all);
	}
	#endregion

	#region recovery
	public bool updateCurrentGameFlowState(IRecoveryGameState data) { return Save(Rec.GameFlow, 0, typeof(strRecoveryGameState), data, null); }
	public bool saveBaseGameRecoveryData(IBaseGameRecovery data) { return Save(Rec.BaseRecovery, 0, typeof(strFortunesBaseGameRecovery), data, null); }
	public bool saveSelectRecoveryData(IFreeSelectRecovery data) { return Save(Rec.SelectRecovery, 0, typeof(strFortunesFreeSelectRecovery), data, null); }
	public bool saveFreeGameRecoveryData(IFreeGameRecovery data) { return Save(Rec.FreeRecovery, 0, typeof(strFortunesFreeGameRecovery), data, null); }
	public bool saveGambleRecoveryData(IGambleRecovery data) { return Save(Rec.GambleRecovery, 0, typeof(strFortunesGambleRecovery), data, null); }

	public IRecoveryGameState loadCurrentGameFlowState()
	{
		RecoveryGameState r = new RecoveryGameState();
		r.setData(Load<strRecoveryGameState>(Rec.GameFlow));
		return r;
	}

	public IBaseGameRecovery loadBaseGameRecoveryData()
	{
		FortunesBaseGameRecovery r = new FortunesBaseGameRecovery();
		r.setData(Load<strFortunesBaseGameRecovery>(Rec.BaseRecovery));
		return r;
	}

	public IFreeSelectRecovery loadSelectRecoveryData()
	{
		FortunesFreeSelectRecovery r = new FortunesFreeSelectRecovery();
		r.setData(Load<strFortunesFreeSelectRecovery>(Rec.SelectRecovery));
		return r;
	}

	public IFreeGameRecovery loadFreeGameRecoveryData()
	{
		FortunesFreeGameRecovery r = new FortunesFreeGameRecovery();
		r.setData(Load<strFortunesFreeGameRecovery>(Rec.FreeRecovery));
		return r;
	}

	public IGambleRecovery loadGambleRecoveryData()
	{
		FortunesGambleRecovery r = new FortunesGambleRecovery();
		r.setData(Load<strFortunesGambleRecovery>(Rec.GambleRecovery));
		return r;
	}
	#endregion

	#region events
	/// <summary>
	/// The platform clock stamps the event.
	/// </summary>
	public bool saveEvent(ITotalEvent data)
	{
		DateTime n = DateTime.Now;
		data.EventTime = new strEventTime((short)n.Year, (byte)n.Month, (byte)n.Day, (byte)n.Hour, (byte)n.Minute, (byte)n.Second);
		return Save(Rec.Event, readEventCount(), typeof(strTotalEvent), data, null);
	}

	/// <summary>
	/// index runs from 1 to readEventCount(), oldest first.
	/// </summary>
	public ITotalEvent readEvent(int index)
	{
		TotalEvent e = new TotalEvent();
		e.setData(Load<strTotalEvent>(Rec.Event, index - 1));
		return e;
	}

	public int readEventCount()
	{
		return con.Count((int)Rec.Event);
	}
	#endregion

	#region meters
	public bool saveMeters(IMeters data)
	{
		return Save(Rec.Meters, 0, typeof(strMeters), data, null);
	}

	/// <summary>
	/// Adds data to the named total and shift meter. The credit meters count hundredths (the
	/// meters page shows them divided by 100), the times meters count one by one.
	/// </summary>
	public bool saveMetersByFieldName(object data, string FieldName)
	{
		ulong add = FieldName.EndsWith("Credit") ? (ulong)Math.Round(Convert.ToDouble(data) * 100) : Convert.ToUInt64(data);
		return AddMeter(Rec.Meters, typeof(strMeters), meters, FieldName, add)
			&& AddMeter(Rec.ShiftMeters, typeof(strMeters), shiftMeters, FieldName, add);
	}

	public bool InitShiftMeters()
	{
		shiftMeters.setData(default(strMeters));
		Stamp(ref records.LastClearShiftRecordsTime);
		return Write(Rec.ShiftMeters, 0, default(strMeters));
	}

	/// <summary>
	/// Fills the injected total and shift meters.
	/// </summary>
	public bool readMeters()
	{
		meters.setData(Load<strMeters>(Rec.Meters));
		shiftMeters.setData(Load<strMeters>(Rec.ShiftMeters));
		return true;
	}

	/// <summary>
	/// Fills the injected total and shift credit meters.
	/// </summary>
	public bool ReadCreditMeter()
	{
		creditMeters.setData(Load<strCreditMeters>(Rec.CreditMeters));
		shiftCreditMeters.setData(Load<strCreditMeters>(Rec.ShiftCreditMeters));
		return true;
	}

	/// <summary>
	/// Adds data to the named total and shift credit meter.
	/// </summary>
	public bool WriteCreditMeterByFieldName(object data, string FieldName)
	{
		ulong add = Convert.ToUInt64(data);
		return AddMeter(Rec.CreditMeters, typeof(strCreditMeters), creditMeters, FieldName, add)
			&& AddMeter(Rec.ShiftCreditMeters, typeof(strCreditMeters), shiftCreditMeters, FieldName, add);
	}

	public bool InitShiftCreditMeter()
	{
		shiftCreditMeters.setData(default(strCreditMeters));
		Stamp(ref records.LastClearShiftRecordsTime);
		return Write(Rec.ShiftCreditMeters, 0, default(strCreditMeters));
	}

	public bool saveOutputMeterByFieldName(string FieldName)
	{
		return Save(Rec.OutputMeters, 0, typeof(strOutputMeters), outputMeter, FieldName);
	}

	// Adds to one field of a meter record and shows the new value in the live meters.
	bool AddMeter(Rec id, Type t, object live, string field, ulong add)
	{
		object rec = Load(id, 0, t);
		FieldInfo f = t.GetField(field);
		f.SetValue(rec, (ulong)f.GetValue(rec) + add);
		live.GetType().GetProperty(field).SetValue(live, f.GetValue(rec));
		return Write(id, 0, rec);
	}
	#endregion

	#region passwords and accounting server
	/// <summary>
	/// data is the password (char[8]) of the named field.
	/// </summary>
	public bool saveMenuPwd(object data, string FieldName)
	{
		object rec = Load(Rec.Password, 0, typeof(strMenuPasswordSettingState));
		FieldInfo f = typeof(strMenuPasswordSettingState).GetField(FieldName);
		f.SetValue(rec, Fit(f, data));
		return Write(Rec.Password, 0, rec);
	}

	/// <summary>
	/// Fills the injected password state; a password never saved reads as eight '\0'.
	/// </summary>
	public IMenuPasswordSettingState readMenuPwd()
	{
		strMenuPasswordSettingState p = Load<strMenuPasswordSettingState>(Rec.Password);
		pwdState.PwdAdmin = p.PwdAdmin;
		pwdState.PwdUser = p.PwdUser;
		return pwdState;
	}

	public bool saveAccountingSystemSetting(IWebsocketState data)
	{
		return Save(Rec.Accounting, 0, typeof(strWebsocketState), data, null);
	}

	/// <summary>
	/// Fills the injected IWebsocketState.
	/// </summary>
	public bool readAccountingSystemSetting()
	{
		ws_state.setData(Load<strWebsocketState>(Rec.Accounting));
		return true;
	}
	#endregion

	#region records
	T Load<T>(Rec id, int index = 0)
	{
		return (T)Load(id, index, typeof(T));
	}

	// The record as a t; one never written reads as zeros.
	object Load(Rec id, int index, Type t)
	{
		byte[] data = con.Read((int)id, index) ?? new byte[Marshal.SizeOf(t)];
		IntPtr p = Marshal.AllocHGlobal(data.Length);
		try
		{
			Marshal.Copy(data, 0, p, data.Length);
			if (t.IsValueType)
				return Marshal.PtrToStructure(p, t);
			// strFortunesGambleRecovery is a class with no parameterless constructor.
			object o = RuntimeHelpers.GetUninitializedObject(t);
			Marshal.PtrToStructure(p, o);
			return o;
		}
		finally
		{
			Marshal.FreeHGlobal(p);
		}
	}

	bool Write(Rec id, int index, object rec)
	{
		byte[] data = new byte[Marshal.SizeOf(rec)];
		IntPtr p = Marshal.AllocHGlobal(data.Length);
		try
		{
			Marshal.StructureToPtr(rec, p, false);
			Marshal.Copy(p, data, 0, data.Length);
		}
		finally
		{
			Marshal.FreeHGlobal(p);
		}
		return con.Write((int)id, index, data);
	}

	// Saves src's members named like the record's fields (only field, if given).
	bool Save(Rec id, int index, Type t, object src, string field)
	{
		return Write(id, index, Record(id, index, t, src, field));
	}

	object Record(Rec id, int index, Type t, object src, string field)
	{
		object rec = Load(id, index, t);
		foreach (FieldInfo f in t.GetFields())
		{
			PropertyInfo p = src.GetType().GetProperty(f.Name);
			if (p != null && (field == null || f.Name == field))
				f.SetValue(rec, Fit(f, p.GetValue(src)));
		}
		return rec;
	}

	// Sizes an array to the length its record field declares (inner CharArray too), as marshalling needs.
	static object Fit(FieldInfo f, object value)
	{
		Array a = value as Array;
		MarshalAsAttribute m = f.GetCustomAttribute<MarshalAsAttribute>();
		if (a == null || m == null)
			return value;
		Array r = Array.CreateInstance(a.GetType().GetElementType(), m.SizeConst);
		Array.Copy(a, r, Math.Min(a.Length, r.Length));
		foreach (FieldInfo e in r.GetType().GetElementType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			for (int i = 0; i < r.Length; i++)
			{
				object x = r.GetValue(i);
				e.SetValue(x, Fit(e, e.GetValue(x)));
				r.SetValue(x, i);
			}
		return r;
	}

	static udsTime Now()
	{
		DateTime n = DateTime.Now;
		return new udsTime { Month = (byte)n.Month, Day = (byte)n.Day, Hour = (byte)n.Hour, Minute = (byte)n.Minute };
	}

	// Keeps the time of a change.
	void Stamp(ref udsTime changed)
	{
		changed = Now();
		Write(Rec.Records, 0, records);
	}
	#endregion
}
