// The operator menu's pages through the real context: each page's canvas as its scene holds it, the
// rows and buttons its mediator builds from the shipped prefabs, then a click on a built button or a key.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	IPlatFormService Plat { get { return run.Get<IPlatFormService>(); } }

	public void Dispose() { run.Dispose(); }

	// The page's canvas, mediated, with its built rows mediated in turn.
	static void Build(string layout)
	{
		Engine.Build(layout);
		Engine.Run(3);
	}

	static void Click(string name)
	{
		Engine.Click(GameObject.Find(name));
		Engine.Run(2);
	}

	static string Shown(string row, string child) { return GameObject.Find(row).transform.FindChild(child).GetComponent<Text>().text; }

	// Without an admin login the list holds the password, event and history entries.
	[Fact]
	public void ListEntryLoadsItsPage()
	{
		Build("SettingTestListMenuCanvas: SettingTestListMenuCanvasView");
		Assert.Equal("登入管理者權限", Shown("PasswordSetting", "Text"));
		Click("PasswordSetting");
		Assert.Equal("_0_4_PasswordSetting", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PasswordButtonStartsItsKeyIn()
	{
		Build("PasswordSettingCanvas: PasswordSettingCanvasView");
		Assert.Equal("初始化機台", Shown("InitializeMachine", "Text"));
		Click("AdministratorOriginalPassword");
		Assert.Equal((int)PasswordSettingButtonEvent.PasswordStates.ADMIN_ORG_KEYIN, run.Get<IMenuPasswordSettingState>().currentState);
		Assert.Empty(Engine.Errors);
	}

	// Each button shows its value in the text below it; a click steps the value.
	[Fact]
	public void CoinButtonStepsItsValue()
	{
		Build("CoinSettingCanvas: CoinSettingCanvasView");
		int before = Plat.GetKeyInValue(false);
		Assert.Equal(before.ToString(), Shown("AttendantKeyIn", "AttendantKeyIn"));
		Click("AttendantKeyIn");
		Assert.NotEqual(before, Plat.GetKeyInValue(false));
		Assert.Equal(Plat.GetKeyInValue(false).ToString(), Shown("AttendantKeyIn", "AttendantKeyIn"));
		Assert.Empty(Engine.Errors);
	}

	// A button is lit while the pointer is on it.
	[Fact]
	public void CoinButtonLightsWhileHovered()
	{
		Build("CoinSettingCanvas: CoinSettingCanvasView");
		GameObject key = GameObject.Find("AttendantKeyIn");
		Color color = key.GetComponentInChildren<Text>().color;
		Engine.Hover(key, true);
		Assert.Equal("blue-back2-c", key.GetComponent<Image>().sprite.name);
		Engine.Hover(key, false);
		Assert.Null(key.GetComponent<Image>().sprite);
		Assert.Equal(color, key.GetComponentInChildren<Text>().color);
		Assert.Empty(Engine.Errors);
	}

	// The function page's canvas with the scene's keypad and denomination picker.
	static readonly string[] Denoms = { "0.01", "0.025", "0.05", "0.1", "0.25", "0.5", "1", "2.5", "5" };
	static readonly string FunctionCanvas = "newFunctionSettingCanvas: newFunctionSettingCanvasView"
		+ string.Concat(Enumerable.Range(0, 10).Select(i => "UBtn_Num" + i).Concat(new[] { "UBtn_Confirm", "UBtn_Clear" })
			.Select(n => "\n  " + n + ": Button(newFunctionNumberView.isOnClick), newFunctionNumberView"))
		+ string.Concat(Denoms.Select(d => "\n  UBtn_Denom_" + d + ": Text, Button(newFunctionDenomView.isOnClick), newFunctionDenomView"))
		+ "\n  UBtn_Denom_Confirm: Button(newFunctionDenomView.IsOnConfirm), newFunctionDenomView";

	// A credit-limit row opens the scene's keypad; the typed value is taken on Confirm, also in place of
	// a limit the login sent as 0 (OFF).
	[Fact]
	public void FunctionRowTakesTheTypedValue()
	{
		run.Get<IFunctionSetting>().MaxCentLimit = 0;
		Build(FunctionCanvas);
		Assert.Equal("OFF", Shown("MaxCentLimit", "MaxCentLimit"));
		Click("MaxCentLimit");
		foreach (string key in new[] { "Clear", "Num5", "Num0", "Num0", "Num0", "Num0", "Num0", "Confirm" })
			Click("UBtn_" + key);
		Assert.Equal(500000ul, run.Get<IFunctionSetting>().MaxCentLimit);
		Assert.Equal(500000ul, ulong.Parse(Shown("MaxCentLimit", "MaxCentLimit"), NumberStyles.AllowThousands, CultureInfo.InvariantCulture));
		Assert.Null(GameObject.Find("UBtn_Num5"));
		Assert.Empty(Engine.Errors);
	}

	// The Denomination row opens the picker of the nine denominations the login offers: a click on each
	// toggles that one; on Confirm an empty set keeps the first.
	[Fact]
	public void DenominationPickerTogglesEachDenomination()
	{
		Build(FunctionCanvas);
		bool[] saved = run.Get<IFunctionSetting>().DenomSelection;
		Assert.All(saved.Take(9), Assert.True);
		Click("Denomination");
		foreach (string d in Denoms)
			Click("UBtn_Denom_" + d);
		Assert.All(run.Get<IFunctionState>().DenomSelection.Take(9), Assert.False);
		Click("UBtn_Denom_Confirm");
		Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 8)), saved.Take(9));
		Assert.Empty(Engine.Errors);
	}

	// Back from the menu with the game's denomination switched off, the game plays the first one left
	// on, with the credit and gamble limit in its credits.
	[Fact]
	public void DenominationSwitchedOffGivesWayOnTheWayBack()
	{
		IGameData game = run.Get<IGameData>();
		run.Press(KeyCode.KeypadPlus);
		run.Press("m");
		Build(FunctionCanvas);
		Click("Denomination");
		Click("UBtn_Denom_0.01");
		Click("UBtn_Denom_Confirm");
		Build("Return2Game: Return2GameBtnView, Button(Return2GameBtnView.isOnClick)");
		Click("Return2Game");
		Assert.Equal(0.025, game.denom);
		Assert.Equal(100.0, game.cash);
		Assert.Equal(4000, game.credit);
		Assert.Equal(4000ul, game.gambleWinLimit);
		Assert.Empty(Engine.Errors);
	}

	// Nine rows of month, day, hour and minute; row 6 is the last power-on.
	[Fact]
	public void RecordsPageShowsItsTimes()
	{
		Build("RecordsSettingCanvas: RecordsSettingCanvasView");
		Platform.udsTime on = Plat.getRecordsSettingData().LastMachinePowerOnTime;
		Assert.Equal(new[] { on.Month, on.Day, on.Hour, on.Minute }.Select(v => v.ToString()),
			Enumerable.Range(0, 4).Select(y => GameObject.Find("TimeText_" + y + "_6").GetComponent<Text>().text));
		Assert.Empty(Engine.Errors);
	}

	// Six events a page: with twelve, Next on the second page goes no further.
	[Fact]
	public void EventPagesEndAtTheLastEvent()
	{
		for (int i = 1; i <= 12; i++)
			Plat.saveEvent(new TotalEvent { EventType = 2, EventValue = i });
		Build("EventCanvas: EventCanvasView" + string.Concat(new[] { "Event_", "Value_", "EventTIme_" }
				.SelectMany(n => Enumerable.Range(0, 6).Select(i => "\n  " + n + i + ": Text")))
			+ "\n  UIBtn_Prepag: Image, Button(EventPrepagBtnView.isOnClick), EventPrepagBtnView"
			+ "\n  UIBtn_Nextpag: Image, Button(EventNextpagBtnView.isOnClick), EventNextpagBtnView");
		Click("UIBtn_Nextpag");
		Click("UIBtn_Nextpag");
		Assert.Equal("7", Shown("EventCanvas", "Value_0"));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("ButtonSetting", "_0_7_1_ButtonTesting")]
	[InlineData("SoundTesting", "_0_7_2_SoundTesting")]
	[InlineData("ScreenTesting", "_0_7_3_ScreenTesting")]
	public void MachineTestingEntryLoadsItsPage(string entry, string level)
	{
		Build("MachineTestingCanvas: MachineTestingCanvasView");
		Click(entry);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	// The key's image is lit while the key is down.
	[Fact]
	public void ButtonTestingLightsThePressedKey()
	{
		Build("ButtonSettingCanvas: ButtonSettingCanvasView");
		Image stop1 = GameObject.Find("StopFirstReel").GetComponent<Image>();
		Engine.Press("1");
		Engine.Tick();
		Assert.Equal("ButtonLight", stop1.sprite.name);
		Engine.Tick();
		Assert.Equal("ButtonUnLight", stop1.sprite.name);
		Assert.Null(GameObject.Find("Spin").GetComponent<Image>().sprite);
		Assert.Empty(Engine.Errors);
	}

	// The accounting-server page redraws from the settings its buttons have just changed: one click on
	// the link switch shows ON and the keypad, and the first Submit shows the typed address; entered
	// again, the page shows them at once.
	[Fact]
	public void AccountingPageShowsTheStateAfterAClick()
	{
		string page = "AccountingSystemSetingCanvas: AccountingSystemSetingCanvasView\n  UIText_UserInfo: Text"
			+ "\n  UBtn_IsUseServer: Button(AccountingIPBtnUseSystemView.isOnClick), AccountingIPBtnUseSystemView\n    UText_IsUseServer: Text"
			+ string.Concat(new[] { "IP_1", "IP_2", "IP_3", "IP_4", "Port" }.Select(n => "\n  UText_" + n + ": Text, AccountingIPTextView"))
			+ string.Concat(Enumerable.Range(0, 10).Select(i => "Num" + i).Append("NumDot")
				.Select(n => "\n  UBtn_" + n + ": Button(AccountingIPNumberView.isOnClick), AccountingIPNumberView"))
			+ string.Concat(new[] { "UBtn_ServerAddress", "IPDot1", "IPDot2", "IPDot3", "PortDot", "UBtn_ConnectState" }.Select(n => "\n  " + n))
			+ "\n  UBtn_Clear: Button(AccountingIPBtnClearView.isOnClick), AccountingIPBtnClearView"
			+ "\n  UBtn_Submit: Button(AccountingIPBtnSubmitView.isOnClick), AccountingIPBtnSubmitView";
		Build(page);
		Assert.Equal("OFF", Shown("UBtn_IsUseServer", "UText_IsUseServer"));
		Assert.Null(GameObject.Find("UBtn_Num1"));
		Click("UBtn_IsUseServer");
		Assert.Equal("ON", Shown("UBtn_IsUseServer", "UText_IsUseServer"));
		Assert.True(run.Get<IWebsocketState>().isUsedWebSocket);
		Click("UBtn_Clear");
		foreach (char key in "192.168.1.20.8080")
			Click(key == '.' ? "UBtn_NumDot" : "UBtn_Num" + key);
		Click("UBtn_Submit");
		Assert.Contains("192.168.1.20:8080", GameObject.Find("UIText_UserInfo").GetComponent<Text>().text);
		UnityEngine.Object.Destroy(GameObject.Find("AccountingSystemSetingCanvas"));
		Build(page);
		Assert.Equal("ON", Shown("UBtn_IsUseServer", "UText_IsUseServer"));
		Assert.NotNull(GameObject.Find("UBtn_Num1"));
		Assert.Empty(Engine.Errors);
	}
}
