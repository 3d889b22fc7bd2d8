// Recovery after a power cut (the Save*RecoveryCommand save points, InitRecoveryDataCommand and the
// CheckReturn*RecoveryCommand classes) and each game booked on the meters, through the real context.
using UnityEngine;
using Xunit;
using static GamesEvent;

public class RecoveryTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	IGameData Game { get { return run.Get<IGameData>(); } }
	IMathRNG Rng { get { return run.Get<IMathRNG>(); } }
	IGameState State { get { return run.Get<IGameState>(); } }

	public void Dispose() { run.Dispose(); }

	// The base-game scene as WinTests lays it out, with the camera and the buttons its check waits for.
	static void BuildBaseScene()
	{
		WinTests.BuildBaseScene();
		Engine.Build("PlayerBet: PlayerBetView, SpriteRenderer, AudioSource\n  txt: TextMesh");
		Engine.Build("HelpButton: HelpButtonView, AudioSource\n  text: SpriteRenderer");
		Engine.Build("AutoButton: AutoPlayButtonView, SpriteRenderer, AudioSource\n  text: SpriteRenderer");
		BuildCommon("MainCamera: GameMainCameraView");
	}

	// The gamble scene: its board, the start and red buttons, and the meters its check waits for.
	internal static void BuildGambleScene()
	{
		Engine.Build("Gamble: GambleView\n  TimeLimit: TextMesh\n  WinLimit: TextMesh\n  history_title: SpriteRenderer\n  current_win: SpriteRenderer\n"
			+ "  double_win: SpriteRenderer\n  gamble_help: SpriteRenderer\n  start_game_msg: SpriteRenderer\n  select_msg: SpriteRenderer\n"
			+ "  gameover_msg: SpriteRenderer, AudioSource\n  CurrentWin: TextMesh\n  DoubleWin: TextMesh");
		Engine.Build("StartGamble: StartGambleView, SpriteRenderer, AudioSource, BoxCollider2D\n  text: SpriteRenderer");
		Engine.Build("Red: SelectBtnView, SpriteRenderer, AudioSource, BoxCollider2D").GetComponent<SelectBtnView>().color = "red";
		Engine.Build("PlayerCredit: PlayerCreditView, SpriteRenderer\n  txt: TextMesh");
		Engine.Build("PlayerWin: PlayerWinView, SpriteRenderer, AudioSource\n  txt: TextMesh");
		BuildCommon(null);
	}

	// The free-game scene: its reels as in the base game, the free-spin count, the start and end
	// board, and the meters.
	internal static void BuildFreeScene()
	{
		WinTests.BuildBaseScene();
		Engine.Build("PlayerBet: PlayerBetView, SpriteRenderer, AudioSource\n  txt: TextMesh");
		Engine.Build("FreeTimes: FreeTimesView, SpriteRenderer\n  times: TextMesh\n  maxTimes: TextMesh");
		Engine.Build("FreeBoard: FreeCompleteBoardView, SpriteRenderer, AudioSource, BoxCollider2D\n  FreeGameWin: TextMesh\n  FreeTimes: MeshRenderer\n"
			+ "  Complete: SpriteRenderer\n  Win: SpriteRenderer\n  Start: SpriteRenderer");
		BuildCommon("FreeCamera: FreeGameMainCameraView");
	}

	// The denomination button every scene has, then the scene's camera, which reports the scene ready.
	static void BuildCommon(string camera)
	{
		Engine.Build("DenomButton: DenomButtonView, SpriteRenderer, AudioSource\n  text: TextMesh");
		Engine.Run(1);
		if (camera != null)
			Engine.Build(camera + ", Camera, AudioSource, AudioSource, AudioSource");
		// The scene's checks poll every 0.1 s.
		Engine.Run(6);
	}

	// Switched off and on; the level's objects are laid out again.
	void Cut(Action build)
	{
		run.Restart();
		build();
	}

	// Spins until a round wins.
	void SpinToAWin()
	{
		for (int n = 0; n < 20 && Rng.sumWinAmount == 0; n++)
		{
			Assert.True(run.RunUntil(() => State.currentState == GameStates.GAME_IDLE));
			run.Press(KeyCode.Space);
			Assert.True(run.StopReels());
		}
		Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
	}

	// Cuts while the reels roll before and after the server's reply, in the win display and in idle
	// after the win is taken: the same round each time, charged once, its win taken once.
	[Fact]
	public void BaseRoundComesBackAtEachPoint()
	{
		BuildBaseScene();
		run.Press(KeyCode.KeypadPlus);
		// Before the reply: the round is asked for again, not charged again.
		Engine.Press(KeyCode.Space);
		Engine.Run(2);
		Assert.True(Rng.waitRNG);
		double cash = Game.cash;
		Assert.True(cash < 100);
		Cut(BuildBaseScene);
		// The start-up messages are gone: the login and the strips were in first.
		Assert.Null(GameObject.Find("msg"));
		Assert.Equal(cash, Game.cash);
		Assert.True(run.StopReels());
		SpinToAWin();

		// The win display: the same win, shown again and taken once.
		double win = Rng.sumWinAmount;
		cash = Game.cash;
		Cut(BuildBaseScene);
		Assert.Equal(win, Rng.sumWinAmount);
		Assert.Equal(cash, Game.cash);
		Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
		run.Press(KeyCode.Space);
		cash += win * Game.denom;
		Assert.Equal(cash, Game.cash, 6);
		Cut(BuildBaseScene);
		Assert.Equal(cash, Game.cash, 6);
		Assert.Equal(0, Rng.sumWinAmount);

		// After a winning reply: the same stops, and its lines shown and paid.
		run.Press(KeyCode.Space);
		Assert.True(run.RunUntil(() => !Rng.waitRNG));
		cash = Game.cash;
		uint[] stops = Rng.baseGameRNG;
		win = WinTests.Win(Game, Rng.winLineDatas);
		Assert.True(win > 0);
		Cut(BuildBaseScene);
		Assert.Equal(stops, Rng.baseGameRNG);
		Assert.Equal(cash, Game.cash);
		Assert.True(run.StopReels());
		Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
		run.Press("2");
		Assert.Equal(cash + win * Game.denom, Game.cash, 6);
		Assert.Empty(Engine.Errors);
	}

	// Cuts on entering the gamble and after its round started: the same stake, the round counted and
	// charged once, then played to its result.
	[Fact]
	public void GambleComesBackWithTheSameStake()
	{
		BuildBaseScene();
		run.Press(KeyCode.KeypadPlus);
		SpinToAWin();
		double stake = Rng.sumWinAmount;
		byte rounds = Game.gambleMaxTimesLimit;
		run.Press("5");
		Assert.Equal(GameScenes.GAMBLE, State.currentScene);
		Cut(BuildGambleScene);
		Assert.Equal("GambleScene", Application.loadedLevelName);
		Assert.Equal(stake, Rng.sumGambleAmount);
		Assert.Equal(rounds, Game.gambleTimesLimit);

		run.Press("5");
		Assert.Equal(rounds - 1, Game.gambleTimesLimit);
		Cut(BuildGambleScene);
		Assert.Equal(rounds - 1, Game.gambleTimesLimit);
		Assert.Equal(stake, Rng.sumGambleAmount);
		run.Press("3");
		Assert.True(run.RunUntil(() => Rng.pokerHistory.Count == 1));
		Assert.Equal(Rng.gambleResult ? stake * 2 : 0, Rng.sumGambleAmount);
		Assert.Equal(1ul, run.Get<IMeters>().GamebleBetTimes);
		Assert.Empty(Engine.Errors);
	}

	// Cuts after each spin of a free game of two: the same spins left and free win, the start goes on
	// with the next spin, and after the last one ends the free game. Back in the base game the free
	// total is shown on the trigger line, shown again after a cut there, and paid.
	[Fact]
	public void FreeGameComesBackWithTheSpinsLeft()
	{
		BuildBaseScene();
		run.Press(KeyCode.KeypadPlus);
		// A result with the free-game trigger line, as WinTests lays it out.
		Rng.winLineDatas = new List<GameWebSocketServer.ServerResponseWinLineDetail> { WinTests.Line(1, 2, 1) };
		run.Dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
		Assert.True(run.RunUntil(() => Application.loadedLevelName == "FreeGameScene"));
		Rng.freeSpinTimes[0] = 2;
		Engine.Run(2);
		BuildFreeScene();
		double cash = Game.cash;
		for (int n = 1; n <= 2; n++)
		{
			run.Press(KeyCode.Space);
			Assert.Equal(n, Rng.alreadyPlayFreeTimes);
			Assert.True(run.StopReels());
			Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
			double freeWin = Rng.sumFreeWinAmount;
			Cut(BuildFreeScene);
			Assert.Equal("FreeGameScene", Application.loadedLevelName);
			Assert.Equal(n, Rng.alreadyPlayFreeTimes);
			Assert.Equal(2, Rng.freeSpinTimes[Rng.freeSpinTimeSelect]);
			Assert.Equal(freeWin, Rng.sumFreeWinAmount);
		}
		bool completed = false;
		run.Dispatcher.AddListener(GameEvents.FREE_GAME_COMPLETED, () => completed = true);
		run.Press(KeyCode.Space);
		Assert.True(completed);
		Assert.Equal(2, Rng.alreadyPlayFreeTimes);
		// The end board goes back to the base game.
		Assert.True(run.RunUntil(() => Application.loadedLevelName == "BaseGameSceneTypeJ"));
		double free = Rng.sumFreeWinAmount;
		Assert.True(free > 0);
		BuildBaseScene();
		Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
		Cut(BuildBaseScene);
		Assert.True(run.RunUntil(() => State.currentState == GameStates.SHOW_WIN_DONE));
		run.Press("2");
		Assert.Equal(cash + free * Game.denom, Game.cash, 6);
		Assert.Empty(Engine.Errors);
	}

	// Three spins, each win taken: the meters page shows their bets and wins, in credits of the
	// denomination (hundredths on the meters), total and for the shift.
	[Fact]
	public void MetersPageShowsTheBetsAndTheTakenWins()
	{
		WinTests.BuildBaseScene();
		run.Press(KeyCode.KeypadPlus);
		double wins = 0;
		int won = 0;
		for (int n = 0; n < 3; n++)
		{
			Assert.True(run.RunUntil(() => State.currentState == GameStates.GAME_IDLE));
			run.Press(KeyCode.Space);
			Assert.True(run.StopReels());
			Assert.True(run.RunUntil(() => State.currentState == GameStates.GAME_IDLE || State.currentState == GameStates.SHOW_WIN_DONE));
			if (Rng.sumWinAmount > 0)
			{
				wins += Rng.sumWinAmount * Game.denom;
				won++;
				run.Press(KeyCode.Space);
			}
		}
		Assert.True(won > 0);
		run.Press("k");
		Assert.Equal("Meters", Application.loadedLevelName);
		Engine.Run(1);
		string[] names = { "CreditIn", "CreditOut", "CoinIn", "CoinOut", "BetCredit", "WinCredit", "ReturnToPlayer", "BetTimes", "WinTimes", "HitFreqency", "DoubleUpCredit", "DoubleUpWinCredit" };
		GameObject page = Engine.Build("Meters: MetersCanvasView\n  UIText_KeepTime: Text\n" + string.Join("\n", names.SelectMany(n => new[] { "  " + n + "Value: Text", "  this" + n + "Value: Text" })));
		Engine.Run(2);
		foreach (string prefix in new[] { "", "this" })
		{
			Func<string, string> shown = n => page.transform.FindChild(prefix + n + "Value").GetComponent<UnityEngine.UI.Text>().text;
			Assert.Equal((3 * Game.bet * Game.denom).ToString(), shown("BetCredit"));
			Assert.Equal("3", shown("BetTimes"));
			Assert.Equal(Math.Round(wins, 2).ToString(), shown("WinCredit"));
			Assert.Equal(won.ToString(), shown("WinTimes"));
		}
		Assert.Empty(Engine.Errors);
	}
}
