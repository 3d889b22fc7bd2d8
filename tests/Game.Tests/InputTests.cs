// Input and play commands (ButtonParseEventCommand, ChangeButtonLightCommand and the commands bound
// behind them): keys pressed through RootView into the real context, against the server stand-in.
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Xunit;
using static GamesEvent;
using static IOButtonEvent;

public class InputTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	readonly List<string> seen = new List<string>();
	IGameState State { get { return run.Get<IGameState>(); } }
	IGameData Game { get { return run.Get<IGameData>(); } }
	IMathRNG Rng { get { return run.Get<IMathRNG>(); } }
	IPlatFormService Plat { get { return run.Get<IPlatFormService>(); } }
	byte[] Lamps { get { return ((DllPlatFormService)Plat).con.Outputs; } }

	public void Dispose() { run.Dispose(); }

	// Records "KEY:data" for each key dispatched on the context from now on, in order.
	void Record(params object[] keys)
	{
		foreach (object key in keys)
			run.Dispatcher.AddListener(key, (IEvent e) => seen.Add(e.type + ":" + e.data));
	}

	// Keypad + keys in one step (100) at denom 0.01; the meter and the event are saved on the platform.
	[Fact]
	public void KeyInAddsCreditAndSavesIt()
	{
		run.Press(KeyCode.KeypadPlus);
		Assert.Equal(100, Game.cash);
		Assert.Equal(10000, Game.credit);
		Assert.Equal(100ul, run.Get<ICreditMeters>().CreditIn);
		Assert.Equal(1, Plat.readEventCount());
		Assert.Empty(Engine.Errors);
	}

	// Key-in set OFF (0, as the coin setting page steps it): keypad + books no key-in.
	[Fact]
	public void KeyInSetOffKeysNothingIn()
	{
		while (Plat.GetKeyInValue(true) != 0) { }
		run.Press(KeyCode.KeypadPlus);
		Assert.Equal(0, Plat.readEventCount());
	}

	// Space charges the bet, the server answers the request and the reels are told to stop in turn.
	[Fact]
	public void SpaceSpinsAndTheReelsStopOneByOne()
	{
		run.Press(KeyCode.KeypadPlus);
		// A reel after two scatters stops slowly, under its own event.
		Record(ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE, ReelEvent.ReelEvents.STOP_RELL_ONE_BY_ONE_AND_SLOW);
		run.Press(KeyCode.Space);
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
		Assert.Equal(100 - Game.bet * 0.01, Game.cash, 6);
		Assert.True(run.RunUntil(() => seen.Count == 5));
		Assert.NotNull(Rng.gameSeqNum);
		Assert.Equal(Enumerable.Range(0, 5).Select(i => ":" + i), seen.Select(e => e.Substring(e.IndexOf(':'))));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SpaceWithoutCreditIsRefused()
	{
		Record(GameEvents.CAN_NOT_SPIN, GameEvents.SPIN);
		run.Press(KeyCode.Space);
		Assert.Equal(new[] { "CAN_NOT_SPIN:" }, seen);
		Assert.Equal(GameStates.GAME_IDLE, State.currentState);
	}

	[Fact]
	public void MaxBetSpinsAtTheHighestBet()
	{
		run.Press(KeyCode.KeypadPlus);
		run.Press("n");
		Assert.Equal(Game.betList.Length - 1, Game.betIndex);
		Assert.Equal(Game.betList.Last() * Game.line, Game.bet);
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
	}

	// 2 raises and 1 lowers the bet, each stopping at its end of the list.
	[Fact]
	public void BetKeysStepTheBetWithinTheList()
	{
		run.Press("1");
		Assert.Equal(0, Game.betIndex);
		for (int i = 0; i <= Game.betList.Length; i++)
			run.Press("2");
		Assert.Equal(Game.betList.Length - 1, Game.betIndex);
		run.Press("1");
		Assert.Equal(Game.betList.Length - 2, Game.betIndex);
		Assert.Equal(Game.betList[Game.betIndex] * Game.line, Game.bet);
	}

	// d shows the choice (one DenomButton per denomination); a pick changes the denom and closes it.
	[Fact]
	public void DenomKeyOpensTheChoiceAndAPickChangesTheDenom()
	{
		Camera camera = Engine.Build("DenomCamera: DenomCameraView, Camera").GetComponent<Camera>();
		Engine.Build("Denom: DenomView\n  denom_title: SpriteRenderer");
		Engine.Run(2);
		run.Press(KeyCode.KeypadPlus);
		run.Press("d");
		Assert.Equal(GameStates.DENOM, State.currentState);
		Assert.True(camera.enabled);

		Engine.Click(GameObject.Find("Denom_8"));
		Assert.Equal(5.0, Game.denom);
		Assert.Equal(20, Game.credit);
		Assert.Equal(20ul, Game.gambleWinLimit);
		Assert.Equal(GameStates.GAME_IDLE, State.currentState);
		Assert.False(camera.enabled);
		Assert.Empty(Engine.Errors);
	}

	// a switches auto play on (it spins at once) and off; while it is on, m does not leave the game.
	[Fact]
	public void AutoKeyTogglesAutoPlay()
	{
		run.Press(KeyCode.KeypadPlus);
		run.Press("a");
		Assert.Equal(AutoPlayStates.AUTO_PLAY_ON, State.autoPlayState);
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
		State.currentState = GameStates.GAME_IDLE;
		run.Press("m");
		Assert.Equal(GameScenes.BASE_GAME, State.currentScene);
		run.Press("a");
		Assert.Equal(AutoPlayStates.AUTO_PLAY_OFF, State.autoPlayState);
	}

	// Keypad - pays the credit out, pulses the key-out meter once per step, then takes the next wash.
	[Fact]
	public void WashPaysOutAndCountsItOnTheMeter()
	{
		IOutputMeters output = run.Get<IOutputMeters>();
		byte meter = (byte)OutputButtonEvents.AttendantKeyOutMeter;
		for (int n = 1; n <= 2; n++)
		{
			run.Press(KeyCode.KeypadPlus);
			Engine.Press(KeyCode.KeypadMinus);
			Assert.True(run.RunUntil(() => Lamps[meter] == 1));
			Assert.Equal(0, Game.cash);
			Assert.Equal(100ul * (ulong)n, run.Get<ICreditMeters>().CreditOut);
			Assert.True(run.RunUntil(() => !output.CreditOutPushing));
			Assert.Equal(0, Lamps[meter]);
			Assert.Equal(0ul, output.CreditOut);
		}
	}

	// m enters the operator menu (backing up the base RNG for the way back), k the meters; there the
	// scene's own mediators read the keys and the parser leaves them alone.
	[Theory]
	[InlineData("m", GameStates.GAME_MENU, "_0_0_SettingTestListMenu", true)]
	[InlineData("k", GameStates.GAME_MENU_ACCOUNT, "Meters", false)]
	public void MenuKeysLeaveTheGame(string key, GameStates entered, string level, bool backedUp)
	{
		uint[] stops = { 1, 2, 3, 4, 5 };
		Rng.baseGameRNG = stops;
		run.Press(key);
		Assert.Equal(entered, State.currentState);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(backedUp, Rng.menuBackupGameRNG == stops);
		run.Press(key == "m" ? "k" : "m");
		Assert.Equal(entered, State.currentState);
	}

	// 5 doubles up a shown win below the gamble limit, starting the gamble from that win with the
	// login's GambleTimes rounds.
	[Theory]
	[InlineData(50, true)]
	[InlineData(10000, false)]
	public void DoubleUpKeyEntersTheGamble(double win, bool entered)
	{
		State.currentState = GameStates.SHOW_WIN_DONE;
		Rng.sumWinAmount = win;
		Game.gambleTimesLimit = 0;
		run.Press("5");
		Assert.Equal(entered, State.currentScene == GameScenes.GAMBLE);
		if (entered)
		{
			Assert.Equal("GambleScene", Application.loadedLevelName);
			Assert.Equal(win, Rng.sumGambleAmount);
			Assert.Equal(5, Game.gambleTimesLimit);
		}
	}

	// Space without the credit for the bet (UnSelectReelCommand: the most lines, the largest bet the
	// credit covers, at a lower denom if none fits). With only 2.5 and 5 enabled, 100 keyed in at 5
	// covers no bet at either: Space steps down to 2.5 and shows it with its double-up limit, and the
	// preview shows every line, the last numbered.
	[Fact]
	public void RefusedSpinShowsTheDenomAndLinesItPicks()
	{
		bool[] enabled = run.Get<IFunctionSetting>().DenomSelection;
		for (int i = 0; i < 7; i++)
			enabled[i] = false;
		WinTests.BuildBaseScene();
		Engine.Build("DenomCamera: DenomCameraView, Camera");
		Engine.Build("Denom: DenomView\n  denom_title: SpriteRenderer");
		Engine.Run(2);
		run.Press(KeyCode.KeypadPlus);
		run.Press("d");
		Engine.Click(GameObject.Find("Denom_8"));
		Record(GameEvents.CHANGE_DENOM);
		run.Press(KeyCode.Space);
		Assert.Equal(new[] { "CHANGE_DENOM:" }, seen);
		Assert.Equal(2.5, Game.denom);
		Assert.Equal(40ul, Game.gambleWinLimit);
		for (int i = 0; i < 50; i++)
		{
			Transform line = GameObject.Find("Line_" + i).transform;
			Assert.True(line.GetComponent<SpriteRenderer>().enabled);
			Assert.True(i == 49 == line.FindChild("num").GetComponent<MeshRenderer>().enabled, "line " + i);
		}
	}

	// Idle lights max bet, auto, bet -/+ and start; a lock darkens every button.
	[Fact]
	public void LampsFollowTheState()
	{
		Assert.Equal(new byte[] { 1, 0, 1, 1, 1, 0, 0, 0, 1 }, Lamps.Take(9));
		run.Dispatcher.Dispatch(GameEvents.LOCK);
		Assert.All(Lamps.Take(9), b => Assert.Equal(0, b));
	}

	// The event a press sends, by scene and state; "" when the parser leaves the press alone.
	[Theory]
	[InlineData(GameScenes.BASE_GAME, GameStates.REEL_ROLLING, "space", "STOP_ALL_REEL:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.REEL_ROLLING, "3", "ON_REEL_TOUCH:2")]
	[InlineData(GameScenes.FREE_GAME, GameStates.REEL_ROLLING, "1", "ON_REEL_TOUCH:0")]
	[InlineData(GameScenes.BASE_GAME, GameStates.SHOW_WIN_LINE, "space", "CANCEL_SHOW_WIN:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.SHOW_WIN_DONE, "space", "CHECK_SPIN:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.SHOW_WIN_DONE, "2", "CHECK_TAKE_WIN:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.SHOW_WIN_DONE, "n", "MAX_BET:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.SHOW_WIN_LINE, "n", "")]
	[InlineData(GameScenes.FREE_GAME, GameStates.FREE_GAME, "space", "START_PLAY_FREE_GAME:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.GAME_IDLE, InputButtonEvents.Help, "CREATE_HELP:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.HELP, InputButtonEvents.HelpExit, "RETURN_TO_BASE_GAME_FROM_HELP:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.GAME_IDLE, "escape", "OPEN_MENU:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.CASH_OVER, "[-]", "WASH_PLAYER_CREDIT:")]
	[InlineData(GameScenes.BASE_GAME, GameStates.REEL_ROLLING, "[-]", "")]
	[InlineData(GameScenes.BASE_GAME, GameStates.REEL_ROLLING, "m", "")]
	[InlineData(GameScenes.GAMBLE, GameStates.GAMBLE, "2", "")]
	public void PressBySceneAndState(GameScenes scene, GameStates now, object key, string sent)
	{
		Record(GameEvents.STOP_ALL_REEL, ButtonEvent.ButtonEvents.ON_REEL_TOUCH, GameEvents.CANCEL_SHOW_WIN, GameEvents.CHECK_SPIN,
			GameEvents.CHECK_TAKE_WIN, GameEvents.MAX_BET, GameEvents.START_PLAY_FREE_GAME, GameEvents.CREATE_HELP,
			GameEvents.RETURN_TO_BASE_GAME_FROM_HELP, MenuEvents.OPEN_MENU, GameEvents.WASH_PLAYER_CREDIT,
			GameEvents.TO_GAME_MENU_SCENE, ButtonEvent.ButtonEvents.CHANG_BET);
		State.currentScene = scene;
		State.currentState = now;
		if (key is string k)
			run.Press(k);
		else
			run.Dispatcher.Dispatch(key, ButtonStatus.PRESSED);
		if (sent == "")
			Assert.Empty(seen);
		else
			Assert.Contains(sent, seen);
	}
}
