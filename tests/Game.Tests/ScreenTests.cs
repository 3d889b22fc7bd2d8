// Screens built from the shipped prefabs (help pages, free-game symbols, gamble card history)
// through the real context, with each screen's scene objects laid out as the scene holds them.
using UnityEngine;
using Xunit;
using static GamesEvent;

public class ScreenTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	IGameState State { get { return run.Get<IGameState>(); } }

	public void Dispose() { run.Dispose(); }

	static void Click(string name) { Engine.Click(GameObject.Find(name)); Engine.Run(3); }

	// The Help button opens the pages (HelpTypeJ prefab); Next and Previous turn them, wrapping,
	// and Exit returns to the base game.
	[Fact]
	public void HelpPagesTurnAndExitReturnsToTheBaseGame()
	{
		Engine.Build("HelpButton: HelpButtonView, AudioSource, BoxCollider2D\n  text: SpriteRenderer");
		Engine.Run(2);
		bool shown = false;
		run.Dispatcher.AddListener(GameEvents.CHANGE_TO_HELP, () => shown = true);
		Click("HelpButton");
		Assert.True(run.RunUntil(() => shown, 100));
		Assert.Equal(GameStates.HELP, State.currentState);
		SpriteRenderer page = GameObject.Find("HelpPage").GetComponent<SpriteRenderer>();
		Sprite first = page.sprite;
		Click("HelpNext");
		Assert.NotSame(first, page.sprite);
		Click("HelpPrevious");
		Assert.Same(first, page.sprite);
		Click("HelpPrevious");
		Click("HelpNext");
		Assert.Same(first, page.sprite);
		Click("HelpExit");
		Assert.Equal(GameStates.GAME_IDLE, State.currentState);
		Assert.Empty(Engine.Errors);
	}

	// The free game (its reels' symbols from the FreeGameSymbol prefab): Space on the board's Start
	// turns auto play on; the reels spin on the free strips, the server draws the stops, and each
	// reel stops as the end event of its stop animation reports it.
	[Fact]
	public void FreeGameReelsSpinAndStop()
	{
		IMathRNG rng = run.Get<IMathRNG>();
		run.Dispatcher.Dispatch(GameEvents.CHANGE_FREE);
		Assert.Equal("FreeGameScene", Application.loadedLevelName);
		RecoveryTests.BuildFreeScene();
		bool stopped = false;
		run.Dispatcher.AddListener(GameEvents.ON_ALL_REEL_IS_STOPED, () => stopped = true);
		run.Press(KeyCode.Space);
		Assert.Equal(GameStates.REEL_ROLLING, State.currentState);
		Assert.Equal(1, rng.alreadyPlayFreeTimes);
		// Reel 4 stops on its strip's last entry, the strip as if it began and ended with symbol 0: its
		// rows (last, 0, 1, 2) show 0, 0, 0, 4, so the reel is not locked.
		Assert.True(run.RunUntil(() => !rng.waitRNG));
		uint[] strip = run.Get<IMathStrips>().getFreeGameStripByReelNum(4);
		strip[0] = strip[strip.Length - 1] = 0;
		rng.baseGameRNG[4] = (uint)strip.Length - 1;
		Assert.True(run.StopReels());
		Assert.True(stopped);
		Assert.False(run.Get<IReelData>().reelLocked[4]);
		Assert.Empty(Engine.Errors);
	}

	// The gamble: 5 doubles up the shown win; Start deals the card, a pick of red asks the server,
	// the card opens (its animation's events) and the history row (HistoryPokerSymbol cells) shows
	// the card drawn.
	[Fact]
	public void GambleDealsAndShowsTheCardHistory()
	{
		IMathRNG rng = run.Get<IMathRNG>();
		State.currentState = GameStates.SHOW_WIN_DONE;
		rng.sumWinAmount = 50;
		run.Press("5");
		Assert.Equal("GambleScene", Application.loadedLevelName);
		RecoveryTests.BuildGambleScene();
		PokerView poker = Engine.Build("Poker: PokerView, Animator, SpriteRenderer, AudioSource").GetComponent<PokerView>();
		Engine.Run(2);
		Click("StartGamble");
		Click("Red");
		Assert.True(run.RunUntil(() => rng.pokerHistory.Count == 1));
		poker.changePoker();
		poker.pokerOpenDone();
		Transform gamble = GameObject.Find("Gamble").transform;
		SpriteRenderer first = gamble.FindChild("history_0").GetComponent<SpriteRenderer>();
		Assert.True(first.enabled);
		Assert.Equal(new[] { "Spade", "Heart", "Diamond", "Club" }[rng.pokerHistory[0]], first.sprite.name);
		Assert.False(gamble.FindChild("history_1").GetComponent<SpriteRenderer>().enabled);
		Assert.Empty(Engine.Errors);
	}
}
