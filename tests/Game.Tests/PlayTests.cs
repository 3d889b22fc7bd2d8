// Cases met in play, each from its start: a key, a board button, a keypad click, the switch-off.
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GamesEvent;
using static IOButtonEvent;

public class PlayTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	IGameState State { get { return run.Get<IGameState>(); } }

	public void Dispose() { run.Dispose(); }

	// a during a spin in auto play switches it off: once that spin ends, no other is asked for.
	[Fact]
	public void AutoKeyDuringASpinEndsAutoPlayAfterIt()
	{
		run.Press(KeyCode.KeypadPlus);
		run.Press("a");
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
		run.Press("a");
		Assert.Equal(AutoPlayStates.AUTO_PLAY_OFF, State.autoPlayState);
		int spins = 0;
		run.Dispatcher.AddListener(GameEvents.CHECK_SPIN, () => spins++);
		State.currentState = GameStates.GAME_IDLE;
		run.Dispatcher.Dispatch(GameEvents.NOT_WIN);
		Engine.Run(30);
		Assert.Equal(0, spins);
	}

	// In auto play, 2 takes a shown win 0.2 s into the half-second wait after it: the wait starts
	// again, and the one spin is asked for half a second after the take.
	[Fact]
	public void TakeDuringTheAutoPlayWaitStartsItAgain()
	{
		run.Press(KeyCode.KeypadPlus);
		run.Press("a");
		Assert.True(run.RunUntil(() => !run.Get<IMathRNG>().waitRNG));
		int spins = 0;
		run.Dispatcher.AddListener(GameEvents.CHECK_SPIN, () => spins++);
		State.currentState = GameStates.SHOW_WIN_DONE;
		run.Get<IMathRNG>().sumWinAmount = 10;
		run.Dispatcher.Dispatch(GameEvents.SHOW_WIN_DONE);
		Engine.Run(6);
		run.Press("2");
		Engine.Run(9);
		Assert.Equal(0, spins);
		Engine.Run(6);
		Assert.Equal(1, spins);
	}

	// A server lock during a spin waits for idle; the unlock after it drops it, and the round goes on
	// to end unlocked.
	[Fact]
	public void UnlockDropsALockWaitingForIdle()
	{
		WinTests.BuildBaseScene();
		run.Press(KeyCode.KeypadPlus);
		run.Press(KeyCode.Space);
		foreach (GameEvents e in new[] { GameEvents.SERVER_LOCK, GameEvents.SERVER_LOCK_CLOSE })
			run.Dispatcher.Dispatch(SystemEvent.SystemEvents.LOCK_MACHINE, new ServerCommandData { eventType = e });
		Engine.Run(3);
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
		Assert.True(run.StopReels());
		Assert.True(run.RunUntil(() => State.currentState == GameStates.GAME_IDLE || State.currentState == GameStates.SHOW_WIN_DONE));
		run.Press("2");
		Assert.False(State.machineLock);
	}

	// 5 on a shown win enters the gamble, whose scene's credit meter takes the gamble's title.
	[Fact]
	public void GambleSceneShowsTheCreditMeter()
	{
		State.currentState = GameStates.SHOW_WIN_DONE;
		run.Get<IMathRNG>().sumWinAmount = 50;
		run.Press("5");
		Assert.Equal("GambleScene", Application.loadedLevelName);
		GameObject meter = Engine.Build("PlayerCredit: PlayerCreditView, SpriteRenderer\n  txt: TextMesh");
		Engine.Run(2);
		Assert.NotNull(meter.GetComponent<SpriteRenderer>().sprite);
		Assert.Empty(Engine.Errors);
	}

	// l switches the messages between English and "tw", reloading the base bundle the logo reads.
	[Fact]
	public void LanguageKeySwitchesTheMessages()
	{
		Engine.Build("Logo: LogoView, SpriteRenderer");
		TextMesh msg = Engine.Build("CenterMsg: CenterMsgView, TextMesh").GetComponent<TextMesh>();
		Engine.Run(2);
		IGameObj objs = run.Get<IGameObj>();
		AssetBundle bundle = objs.baseGameBundle;
		run.Press(KeyCode.KeypadPlus);
		run.Press("l");
		Assert.NotSame(bundle, objs.baseGameBundle);
		run.Press(KeyCode.Space);
		Assert.Equal("祝好運", msg.text);
		run.Press("l");
		Assert.Equal("en", run.Get<IGameData>().language);
		Assert.Empty(Engine.Errors);
	}

	// With the accounting page's switch saved on, the start reads it and the switch-off closes the
	// game's socket: the close handshake with the server ends in the game's OnClose.
	[Fact]
	public void AccountingSwitchClosesTheSocketAtSwitchOff()
	{
		run.Get<IWebsocketState>().isUsedWebSocket = true;
		run.Dispatcher.Dispatch(AccountingSystemEvent.SaveEvent.SAVE_SETTING);
		run.Restart();
		ISystemObj sys = run.Get<ISystemObj>();
		Assert.True(sys.IsUseAdminServer);
		Assert.True(sys.WebsocketReady);
		run.Restart();
		Assert.False(sys.WebsocketReady);
	}

	// Board buttons 2 (AutoPlay) and 7 (Stop5) held together on the meters page close the shift after
	// 3 seconds; let go, each has come as PRESSED then RELEASED.
	[Fact]
	public void BoardButtonsHeldOnTheMetersPageCloseTheShift()
	{
		run.Press(KeyCode.KeypadPlus);
		run.Press("k");
		string[] values = { "CreditIn", "CreditOut", "CoinIn", "CoinOut", "BetCredit", "WinCredit", "ReturnToPlayer",
			"BetTimes", "WinTimes", "HitFreqency", "DoubleUpCredit", "DoubleUpWinCredit" };
		Engine.Build("Meters: MetersCanvasView\n  UIText_KeepTime: Text" + string.Concat(values.Select(v => "\n  " + v + "Value: Text\n  this" + v + "Value: Text")));
		Engine.Run(2);
		List<object> seen = new List<object>();
		run.Dispatcher.AddListener(InputButtonEvents.AutoPlay, (IEvent e) => seen.Add(e.data));
		byte[] board = run.Get<IPlatFormService>().con.Inputs;
		board[2] = board[7] = 0;
		Assert.True(run.RunUntil(() => run.Get<shiftICreditMeters>().CreditIn == 0, 300));
		board[2] = board[7] = 1;
		Engine.Run(2);
		Assert.Equal(new object[] { ButtonStatus.PRESSED, ButtonStatus.RELEASED }, seen);
	}

	// The accounting page's keypad takes port 40000: it is kept (as a negative short), read back after
	// a restart and shown as typed. The keys are clicked; the port's field is selected as its input
	// field's select event does.
	[Fact]
	public void PortAbove32767IsSavedAndShownAsTyped()
	{
		Text port = Engine.Build("UText_Port: AccountingIPTextView, Text").GetComponent<Text>();
		AccountingIPInputView input = Engine.Build("UInput_Port: AccountingIPInputView").GetComponent<AccountingIPInputView>();
		GameObject four = Engine.Build("UBtn_Num4: AccountingIPNumberView, Button(AccountingIPNumberView.isOnClick)");
		GameObject zero = Engine.Build("UBtn_Num0: AccountingIPNumberView, Button(AccountingIPNumberView.isOnClick)");
		GameObject submit = Engine.Build("UBtn_Submit: AccountingIPBtnSubmitView, Button(AccountingIPBtnSubmitView.isOnClick)");
		Engine.Run(2);
		input.isOnSelected();
		Engine.Click(four);
		for (int i = 0; i < 4; i++)
			Engine.Click(zero);
		Assert.Equal("40000", port.text);
		Engine.Click(submit);
		Assert.Contains(":40000，", run.Get<IAccountingSystemState>().currenStateInfo);

		run.Restart();
		Assert.Equal(40000, (ushort)run.Get<IWebsocketState>().ServerPort);
		port = Engine.Build("UText_Port: AccountingIPTextView, Text").GetComponent<Text>();
		Engine.Run(2);
		Assert.Equal("40000", port.text);
		Assert.Empty(Engine.Errors);
	}
}
