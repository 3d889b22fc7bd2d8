// The platform jobs (DllPlatFormService on the device stand-in) through the game as the cabinet
// starts it (GameRun: records in a temporary working folder).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test works on a fresh GameRun; after Restart the game is started again, so the asserts that
/// follow check what came back from the records rather than what was left in memory.
/// </summary>
public class PlatformTests : IDisposable
{
	/// <summary>
	/// Not readonly: FunctionSettingsSavedByFieldNameAreReadBack replaces it with a run started
	/// another way, and Dispose then ends whichever run the field holds.
	/// </summary>
	GameRun run = GameRun.Start();

	public void Dispose()
	{
		run.Dispose();
	}

	/// <summary>
	/// These helpers go through run on each call, so after Restart or a replaced run they reach the
	/// current run's context.
	/// </summary>
	T Get<T>() { return run.Get<T>(); }
	IPlatFormService Plat { get { return Get<IPlatFormService>(); } }
	void Dispatch(object evt, object data = null) { run.Dispatcher.Dispatch(evt, data); }
	void Restart() { run.Restart(); }

	[Fact]
	public void KeyInSavesItsEventCreditMeterAndFlowState()
	{
		// One KeypadPlus keys in 100 of cash; after the restart that key-in is event 1, and both
		// the total and the shift CreditIn meters hold 100.
		run.Press(KeyCode.KeypadPlus);
		Assert.Equal(100, Get<IGameData>().cash);

		Restart();
		Assert.Equal(1, Plat.readEventCount());
		Assert.Equal(100, Plat.readEvent(1).EventValue);
		Assert.Equal(100ul, Get<ICreditMeters>().CreditIn);
		Assert.Equal(100ul, Get<shiftICreditMeters>().CreditIn);
		Assert.Equal((int)GamesEvent.GameScenes.BASE_GAME, Plat.loadCurrentGameFlowState().currentScene);
	}

	[Fact]
	public void WashSavesItsEventAndCreditOutMeter()
	{
		// Two key-ins of 100 make 200, and KeypadMinus washes it all out to 0; since events are
		// read from one and the key-ins are events 1 and 2, the wash is event 3 with value 200.
		run.Press(KeyCode.KeypadPlus);
		run.Press(KeyCode.KeypadPlus);
		run.Press(KeyCode.KeypadMinus);
		Assert.Equal(0, Get<IGameData>().cash);

		Restart();
		Assert.Equal(200, Plat.readEvent(3).EventValue);
		Assert.Equal(200ul, Get<ICreditMeters>().CreditOut);
	}

	[Fact]
	public void CoinSettingClickCyclesAndStaysAfterRestart()
	{
		GameObject text = Engine.Build("AttendantKeyIn: Text, CoinSettingTextView");
		// Waits up to 10 for the mediator to attach, so the click dispatched next reaches a
		// mediated text.
		run.RunUntil(() => text.GetComponent<CoinSettingTextMediator>() != null, 10);
		// The click is dispatched by the button's name, with no button object built; the text then
		// shows the stepped value, 500.
		Dispatch(CoinSettingButtonEvent.ButtonEvents.CLICK_BUTTON, "AttendantKeyIn");
		Assert.Equal("500", text.GetComponent<Text>().text);

		Restart();
		Assert.Equal(500, Plat.GetKeyInValue(false));
		Platform.udsTime changed = Plat.getRecordsSettingData().LastModifyCoinSetingTime;
		// Only the day of the change time is compared.
		Assert.Equal(DateTime.Now.Day, changed.Day);
	}

	[Fact]
	public void CyclingWrapsAndKeepsEachStep()
	{
		string first = Plat.GetTAInhibit(false);
		// With true the value steps and the new one is returned; with false it is only read, as
		// the next assert shows.
		string next = Plat.GetTAInhibit(true);
		Assert.NotEqual(first, next);
		Assert.Equal(next, Plat.GetTAInhibit(false));
		// steps counts calls until the key-out value comes back to its start, so passing means it
		// cycles through more than one value and wraps within 50 steps.
		int start = Plat.GetKeyOutValue(false), steps = 1;
		while (Plat.GetKeyOutValue(true) != start && steps < 50)
			steps++;
		Assert.True(steps > 1 && steps < 50);
	}

	[Fact]
	public void FunctionSettingsSavedByFieldNameAreReadBack()
	{
		// No server, so that no login replaces the denominations and limits read back.
		run.Dispose();
		// The old run is disposed first, then the field takes the new one.
		run = GameRun.Start(false, "-log");
		IFunctionSetting fun = Get<IFunctionSetting>();
		fun.DenomSelection = new[] { false, true, true };
		// Denominations are saved through a dispatched event and MaxCentLimit by its field name;
		// both paths are checked after the restart.
		Dispatch(newFunctionSettingEvent.SaveEvent.SAVE_DENOM_SELECTION);
		fun.MaxCentLimit = 500000;
		Plat.saveFunctionSettingByFieldName("MaxCentLimit");
		// Steps the max-bet limit; the stepped value must come back from a read-only call after
		// the restart.
		int maxBet = Plat.GetMaxBetMultipleLimit(true);

		Restart();
		fun = Get<IFunctionSetting>();
		Assert.Equal(new[] { false, true, true }, fun.DenomSelection[0..3]);
		Assert.Equal(500000ul, fun.MaxCentLimit);
		Assert.Equal(maxBet, Plat.GetMaxBetMultipleLimit(false));
	}

	[Fact]
	public void PasswordsAreReadBack()
	{
		IMenuPasswordSettingState state = Get<IMenuPasswordSettingState>();
		Assert.Equal(new char[8], state.PwdAdmin);
		"1234".CopyTo(0, state.PwdAdmin, 0, 4);
		Plat.saveMenuPwd(state.PwdAdmin, "PwdAdmin");

		Restart();
		Assert.Equal("1234\0\0\0\0", new string(Get<IMenuPasswordSettingState>().PwdAdmin));
		Assert.Equal(new char[8], Get<IMenuPasswordSettingState>().PwdUser);
	}

	[Fact]
	public void AccountingServerAddressIsReadBack()
	{
		IWebsocketState ws = Get<IWebsocketState>();
		ws.ServerIP = new[] { 10, 0, 0, 5 };
		ws.ServerPort = 8080;
		ws.isUsedWebSocket = true;
		Dispatch(AccountingSystemEvent.SaveEvent.SAVE_SETTING);

		Restart();
		ws = Get<IWebsocketState>();
		Assert.Equal(new[] { 10, 0, 0, 5 }, ws.ServerIP);
		Assert.Equal(8080, ws.ServerPort);
		Assert.True(ws.isUsedWebSocket);
	}

	[Fact]
	public void ShiftChangeClearsShiftMetersOnly()
	{
		// Saved as 1.5 and read back as 150: the meters hold hundredths.
		Plat.saveMetersByFieldName(1.5, "WinCredit");
		Plat.saveMetersByFieldName(1, "WinTimes");
		Plat.WriteCreditMeterByFieldName(300u, "CreditIn");
		// The shift meters are cleared at once; after the restart the total meters still hold
		// their values.
		Dispatch(PaltformEvent.InputEvents.InitShitMeters);
		Assert.Equal(0ul, Get<shiftIMeters>().WinCredit);

		Restart();
		Assert.Equal(150ul, Get<IMeters>().WinCredit);
		Assert.Equal(1ul, Get<IMeters>().WinTimes);
		Assert.Equal(300ul, Get<ICreditMeters>().CreditIn);
		Assert.Equal(0ul, Get<shiftIMeters>().WinTimes);
		Assert.Equal(0ul, Get<shiftICreditMeters>().CreditIn);
	}

	[Fact]
	public void RecoveryRecordsAreReadBack()
	{
		IMathRNG rng = Get<IMathRNG>();
		rng.sumFreeWinAmount = 40;
		rng.retriggerBase = 10;
		rng.baseGameRNG = new uint[] { 1, 2, 3, 4, 5 };
		rng.freeSpinTimes = new[] { 10 };
		rng.alreadyPlayFreeTimes = 3;
		Get<IRecoveryGameState>().currentScene = (int)GamesEvent.GameScenes.FREE_GAME;
		// After the restart the saved values come back as free.win 40, freeMaxTimes 10 (from
		// freeSpinTimes[0]), freeCurrentTimes 3 and rng as the base stops.
		Dispatch(GamesEvent.RecoveryEvents.SAVE_FREE_DATA);

		Restart();
		IRecoveryGameState flow = Plat.loadCurrentGameFlowState();
		Assert.Equal((int)GamesEvent.GameScenes.FREE_GAME, flow.currentScene);
		Assert.True(flow.needRecovery);
		IFreeGameRecovery free = Get<IFreeGameRecovery>();
		free.setData(Plat.loadFreeGameRecoveryData());
		Assert.Equal(40u, free.win);
		Assert.Equal(10, free.freeMaxTimes);
		Assert.Equal(3, free.freeCurrentTimes);
		Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, free.rng);
	}

	[Fact]
	public void EventsAreReadFromOne()
	{
		// Values 10, 20 and 30; the first is read at 1 and the last at 3.
		for (int i = 1; i <= 3; i++)
			Plat.saveEvent(new TotalEvent { EventType = 2, EventValue = i * 10 });
		Assert.Equal(3, Plat.readEventCount());
		Assert.Equal(10, Plat.readEvent(1).EventValue);
		Assert.Equal(30, Plat.readEvent(3).EventValue);
	}

	[Fact]
	public void HistoryKeepsEachRecordType()
	{
		Plat.saveBaseHistory(new FortunesBaseGameHistory { win = 5 });
		Plat.saveGambleHistory(new FortunesGambleHistory { gambleWin = 8 });
		// The update replaces the base record, so the count is 2 (base then gamble, read from 0),
		// and the poker history is kept apart from these records.
		Plat.updateBaseHistory(new FortunesBaseGameHistory { win = 6 });
		Plat.WritePokerHistory(3);

		Restart();
		Assert.Equal(2, Plat.readHistoryCount());
		Assert.Equal(6u, ((IBaseGameHistory)Plat.readBaseHistory(0)).win);
		Assert.Equal(8u, ((IGambleGameHistory)Plat.readBaseHistory(1)).gambleWin);
		Assert.Equal(new byte[] { 3 }, Plat.readPokerHistory());
	}

	[Fact]
	public void ButtonBoardHoldsNoButtonAndKeepsLamps()
	{
		IIOButtons buttons = Get<IIOButtons>();
		// With no button pressed on the board, every button reads 2.
		for (byte i = 0; i < buttons.MAX_BTN_NUM; i++)
			Assert.Equal(2, buttons.peekBtnState(i));
		// The lamp's value lands at the same index of the board's outputs.
		Assert.True(Plat.SetButtonOutputByID(3, 1));
		Assert.Equal(1, Plat.con.Outputs[3]);
		Assert.True(Plat.SetButtonOutputByID(3, 0));
		Assert.Equal(0, Plat.con.Outputs[3]);
	}

	[Fact]
	public void InitialiseMachineErasesTheRecords()
	{
		// Steps the key-in value away from its start, so the 100 after the erase shows it was
		// reset.
		Plat.GetKeyInValue(true);
		Plat.saveEvent(new TotalEvent { EventType = 2 });
		Plat.WriteCreditMeterByFieldName(100u, "CreditIn");
		// The events are cleared at once, and the count stays 0 after the restart.
		Dispatch(PaltformEvent.InputEvents.EraseStorage);
		Assert.Equal(0, Plat.readEventCount());

		Restart();
		Assert.Equal(0, Plat.readEventCount());
		Assert.Equal(0ul, Get<ICreditMeters>().CreditIn);
		Assert.Equal(100, Plat.GetKeyInValue(false));
		Assert.Equal(DateTime.Now.Day, Plat.getRecordsSettingData().LastInitMachineTime.Day);
	}
}
