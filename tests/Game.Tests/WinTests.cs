// The win display (ShowWebWinLineCommand, ShowWinOverCommand under the Gem/Samba commands) through
// the real context, with the base-game scene's reel, symbol, line and credit views.
using GameWebSocketServer;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Xunit;
using static GamesEvent;
using static LineEvent;

public class WinTests
{
	// The base-game scene's views: 5 reels (their symbols come from the Symbol prefab), 50 lines,
	// the 5x4 line boxes, and the credit and win meters.
	internal static void BuildBaseScene()
	{
		for (int x = 0; x < 5; x++)
		{
			Engine.Build("Reel" + x + ": ReelView, AudioSource, AudioSource").GetComponent<ReelView>().reelNum = x;
			for (int y = 0; y < 4; y++)
				Engine.Build("Box_" + x + y + ": LineBoxView, Animation, SpriteRenderer");
		}
		for (int i = 0; i < 50; i++)
			Engine.Build("Line_" + i + ": LineView, Animation, SpriteRenderer\n  amount: TextMesh\n  num: TextMesh, MeshRenderer");
		Engine.Build("PlayerCredit: PlayerCreditView, SpriteRenderer\n  txt: TextMesh");
		Engine.Build("PlayerWin: PlayerWinView, SpriteRenderer, AudioSource\n  txt: TextMesh");
		Engine.Run(2);
	}

	// The keys dispatched on the context, in order.
	static List<object> Record(GameRun run, params object[] keys)
	{
		List<object> seen = new List<object>();
		foreach (object key in keys)
			run.Dispatcher.AddListener(key, (IEvent e) => seen.Add(e.type));
		return seen;
	}

	// The win as the Gem rules count it: symbol 1 pays on the total bet, the others on the line bet.
	internal static double Win(IGameData game, List<ServerResponseWinLineDetail> lines)
	{
		return lines.Sum(l => l.WinCredit * l.Multiply * (l.SymbolID == 1 ? game.bet : game.betList[game.betIndex]));
	}

	// A line of three on the given row of reels 1-3; type 1 (symbol 1) is the free-game trigger.
	internal static ServerResponseWinLineDetail Line(int row, int credit, int type)
	{
		return new ServerResponseWinLineDetail { WinType = type, LineNo = row, WinCredit = credit, SymbolID = type == 1 ? 1 : 4,
			SymbolCount = 3, Multiply = 1, Position = new List<int[]> { new[] { 0, row }, new[] { 1, row }, new[] { 2, row } } };
	}

	// Space spins; the server stand-in draws the stops, and each reel stops as the end event of its
	// stop animation reports it. Spins until the result has lines and no free-game trigger.
	[Fact]
	public void SpinWithWinLinesShowsTheWinThenTakesIt()
	{
		using (GameRun run = GameRun.Start())
		{
			BuildBaseScene();
			run.Press(KeyCode.KeypadPlus);
			IMathRNG rng = run.Get<IMathRNG>();
			IGameData game = run.Get<IGameData>();
			IGameState state = run.Get<IGameState>();
			List<object> seen = Record(run, GameEvents.SHOW_WIN_DONE);
			for (int n = 0; n < 20 && !(rng.winLineDatas?.Count > 0 && rng.winLineDatas.All(l => l.WinType == 0)); n++)
			{
				Assert.True(run.RunUntil(() => state.currentState == GameStates.GAME_IDLE));
				run.Press(KeyCode.Space);
				Assert.True(run.StopReels());
			}
			double win = Win(game, rng.winLineDatas);
			Assert.True(win > 0);
			Assert.Equal(win, rng.sumWinAmount);
			Assert.True(run.RunUntil(() => seen.Count > 0));
			Assert.Equal(GameStates.SHOW_WIN_DONE, state.currentState);

			long credit = game.credit;
			run.Press(KeyCode.Space);
			Assert.Equal(credit + win, game.credit);
			Assert.Equal(0, rng.sumWinAmount);
			Assert.Equal(GameStates.GAME_IDLE, state.currentState);
			Assert.Empty(Engine.Errors);
		}
	}

	// Space twice as the reels land: the second press finds each slot in its stop clip and moves it
	// on one more row, so slot i (from row i-2) lands on row i+1, past 3 wrapping to -2, showing the
	// strip entry there.
	[Fact]
	public void SecondStopPressMovesEachSlotOneRowOn()
	{
		using (GameRun run = GameRun.Start())
		{
			BuildBaseScene();
			run.Press(KeyCode.KeypadPlus);
			IMathRNG rng = run.Get<IMathRNG>();
			IMathStrips strips = run.Get<IMathStrips>();
			run.Press(KeyCode.Space);
			Assert.True(run.RunUntil(() => !rng.waitRNG));
			run.Press(KeyCode.Space);
			run.Press(KeyCode.Space);
			for (int x = 0; x < 5; x++)
			{
				uint[] strip = strips.getBaseGameStripByReelNum(x);
				Transform reel = GameObject.Find("Reel" + x).transform;
				for (int i = 0; i < 6; i++)
				{
					long row = i < 3 ? i + 1 : i - 5;
					string shown = "symbol_" + strips.strSymbolID[strip[(rng.baseGameRNG[x] + row + strip.Length) % strip.Length]];
					Animator icon = reel.FindChild("Reel" + x + "_" + i).FindChild("UI").FindChild("symbolIcon").GetComponent<Animator>();
					Assert.True(icon.GetCurrentAnimatorStateInfo(0).IsName(shown), "reel " + x + " slot " + i);
				}
			}
			Assert.Empty(Engine.Errors);
		}
	}

	// The result as the reels stop on it: GemReelStopedCommand sends START_SHOW_WIN_LINE after the
	// last reel. Sum, then the events that follow: one line or several, no win, a big win over
	// 50x the bet (50 lines at 1), a free-game trigger.
	[Theory]
	[InlineData(1, 5, 0, "SHOW_WIN_DONE")]
	[InlineData(3, 5, 0, "SHOW_WIN_DONE")]
	[InlineData(0, 0, 0, "NOT_WIN")]
	[InlineData(1, 2500, 0, "SHOW_WIN_DONE")]
	[InlineData(1, 2501, 0, "SHOW_BIG_WIN SHOW_WIN_DONE")]
	[InlineData(1, 2, 1, "CHANGE_FREE")]
	public void ResultEndsAsItsLinesSay(int count, int credit, int type, string events)
	{
		using (GameRun run = GameRun.Start())
		{
			BuildBaseScene();
			IMathRNG rng = run.Get<IMathRNG>();
			List<object> seen = Record(run, GameEvents.SHOW_BIG_WIN, GameEvents.NOT_WIN, GameEvents.SHOW_WIN_DONE, GameEvents.CHANGE_FREE);
			// The count-up of a big win takes up to a minute: the clock runs 30 times as fast.
			Time.timeScale = 30;
			rng.winLineDatas = Enumerable.Range(0, count).Select(i => Line(i, credit, type)).ToList();
			run.Dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
			Assert.Equal(Win(run.Get<IGameData>(), rng.winLineDatas), rng.sumWinAmount);
			run.RunUntil(() => seen.Count == events.Split(' ').Length, 300);
			Engine.Run(30);
			Assert.Equal(events, string.Join(" ", seen));
			Assert.Empty(Engine.Errors);
		}
	}

	// Several lines: all are shown, then each in turn flickers three times (the line reports the
	// round done) until the win is taken; the line display is over after the first round.
	[Fact]
	public void SeveralLinesTakeTurnsUntilTheWinIsTaken()
	{
		using (GameRun run = GameRun.Start())
		{
			BuildBaseScene();
			run.Get<IMathRNG>().winLineDatas = Enumerable.Range(0, 3).Select(i => Line(i, 5, 0)).ToList();
			List<object> over = Record(run, GameEvents.SHOW_WIN_LINE_OVER, GameEvents.SHOW_WIN_DONE);
			List<int> flickered = new List<int>();
			run.Dispatcher.AddListener(LineEvents.FLICKER_THREE_TIME, (IEvent e) => flickered.Add(((ServerResponseWinLineDetail)e.data).LineNo));
			run.Dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
			Assert.True(run.RunUntil(() => over.Count == 2, 300));
			for (int i = 0; i < 3; i++)
				run.Dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME_DONE, "Line_0");
			run.Dispatcher.Dispatch(GameEvents.CHECK_TAKE_WIN);
			run.Dispatcher.Dispatch(LineEvents.FLICKER_THREE_TIME_DONE, "Line_0");
			Assert.Equal(new[] { 0, 1, 2, 0 }, flickered);
			Assert.Equal(2, over.Count);
		}
	}

	// A retrigger inside free games: the lines are shown once the free-times count-up is done.
	[Fact]
	public void RetriggerShowsTheLinesAfterTheCountUp()
	{
		using (GameRun run = GameRun.Start())
		{
			BuildBaseScene();
			IMathRNG rng = run.Get<IMathRNG>();
			IGameState state = run.Get<IGameState>();
			state.currentScene = GameScenes.FREE_GAME;
			state.currentState = GameStates.FREE_GAME;
			rng.freeSpinTimes = new[] { 10 };
			rng.winLineDatas = new List<ServerResponseWinLineDetail> { Line(1, 2, 1), Line(0, 5, 0) };
			List<object> seen = Record(run, GameEvents.FREE_RETRIGGER, GameEvents.SHOW_WIN_DONE);
			run.Dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
			Assert.True(run.RunUntil(() => seen.Count == 1, 300));
			Engine.Run(60);
			Assert.Single(seen);
			run.Dispatcher.Dispatch(GameEvents.ADD_RETRIGGER_TIMES_DONE);
			Assert.True(run.RunUntil(() => seen.Count == 2, 300));
			Assert.Equal(GameStates.SHOW_WIN_DONE, state.currentState);
		}
	}

	// The win show is done once both the credit count-up and the line display report, in either
	// order, and only once.
	[Theory]
	[InlineData(GameEvents.SHOW_WIN_CREDIT_OVER, GameEvents.SHOW_WIN_LINE_OVER)]
	[InlineData(GameEvents.SHOW_WIN_LINE_OVER, GameEvents.SHOW_WIN_CREDIT_OVER)]
	public void ShowIsDoneWhenCreditAndLinesAreOver(GameEvents first, GameEvents second)
	{
		using (GameRun run = GameRun.Start())
		{
			List<object> done = Record(run, GameEvents.SHOW_WIN_DONE);
			run.Dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
			run.Dispatcher.Dispatch(first);
			run.Dispatcher.Dispatch(first);
			Assert.Empty(done);
			run.Dispatcher.Dispatch(second);
			run.Dispatcher.Dispatch(first);
			run.Dispatcher.Dispatch(second);
			Assert.Single(done);
			Assert.Equal(GameStates.SHOW_WIN_DONE, run.Get<IGameState>().currentState);
		}
	}
}
