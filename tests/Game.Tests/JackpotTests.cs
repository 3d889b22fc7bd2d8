// The jackpot through the game's client code (OnlineWebSocket and the context) against the server
// stand-in, whose spins hit a pool at a raised chance (seeded like the stops).
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;
using static GamesEvent;

public class JackpotTests
{
	// Space spins as in WinTests, the reels stop and a shown win is taken; the spin has hit the Mini
	// pool: its mark shows, the credit counts up to the pool (state JACKPOT), then the pool, grown by
	// the spin's share, is added to the credit.
	[Fact]
	public void HitShowsAndAddsThePoolToTheCredit()
	{
		using (GameRun run = GameRun.Start(true, 0.5))
		{
			WinTests.BuildBaseScene();
			SpriteRenderer mark = Engine.Build("JpHitMark: JpHitMarkView, SpriteRenderer, Animator").GetComponent<SpriteRenderer>();
			Engine.Run(2);
			IGameData game = run.Get<IGameData>();
			IJPPoolsData pools = run.Get<IJPPoolsData>();
			IGameState state = run.Get<IGameState>();
			decimal won = 0;
			run.Dispatcher.AddListener(GameEvents.SHOW_HIT_JP, () => won = pools.currentShowHit.PoolAmt);
			run.Press(KeyCode.KeypadPlus);
			run.Press(KeyCode.Space);
			Assert.True(run.StopReels());
			Assert.True(run.RunUntil(() => state.currentState == GameStates.GAME_IDLE || state.currentState == GameStates.SHOW_WIN_DONE));
			if (state.currentState == GameStates.SHOW_WIN_DONE)
				run.Press("2");
			double cash = game.cash;

			Assert.True(run.RunUntil(() => won > 0));
			Assert.True(mark.enabled);
			Assert.Equal(GameStates.JACKPOT, state.currentState);
			Assert.Equal(100 + game.bet * game.denom * 0.01, (double)won, 6);
			Assert.True(run.RunUntil(() => state.currentState == GameStates.GAME_IDLE));
			Assert.Equal(cash + (double)won, game.cash, 6);
			Assert.False(mark.enabled);
			Assert.Null(pools.currentShowHit);
			Assert.Empty(Engine.Errors);
		}
	}

	// A second game connected to the server sees the first one's hit on its marquee (the winner gets
	// the hit, not the news), and its pool texts follow the first one's spin; a pool view of an ID the
	// server does not send (2) stays blank.
	[Fact]
	public void AnotherMachinesHitShowsOnTheMarquee()
	{
		using (GameRun run = GameRun.Start(true, 0.5))
		{
			// The second game has no keys of its own; its views are made once its level is up.
			GameObject second = Engine.Build("GameBootstrap: GameBootstrap");
			MVCSContext context = (MVCSContext)second.GetComponent<GameBootstrap>().context;
			IJPPoolsData pools = context.injectionBinder.GetInstance<IJPPoolsData>();
			Assert.True(run.RunUntil(() => context.injectionBinder.GetInstance<IGameState>().currentScene == GameScenes.BASE_GAME));
			Engine.Run(2);
			TextMesh marquee = Engine.Build("Marquee: JpHitBrocastView, SpriteRenderer, Animation\n  txt: TextMesh").transform.FindChild("txt").GetComponent<TextMesh>();
			TextMesh grand = Engine.Build("1: JpPoolView, SpriteRenderer\n  txt: TextMesh").transform.FindChild("txt").GetComponent<TextMesh>();
			TextMesh none = Engine.Build("2: JpPoolView, SpriteRenderer\n  txt: TextMesh").transform.FindChild("txt").GetComponent<TextMesh>();
			Engine.Run(2);
			string before = grand.text;

			// Max bet: 10 a line on 50 lines at 0.01, 5.00 staked.
			run.Press(KeyCode.KeypadPlus);
			run.Press("n");
			Assert.True(run.RunUntil(() => pools.currentShowJPBrocast != null));
			Assert.Equal(100.05m, pools.currentShowJPBrocast.PoolAmt);
			Assert.StartsWith("Jackpot Winner", marquee.text);
			Assert.Contains(" win Mini ", marquee.text);
			Assert.True(run.RunUntil(() => grand.text != before));
			Assert.Null(none.text);
			// The winner, once it has the new pools, has its hit and no news of it.
			IJPPoolsData winner = run.Get<IJPPoolsData>();
			Assert.True(run.RunUntil(() => winner.PoolAmt[1] > 5000));
			Assert.Equal(1, winner.hitJPQueue.Count());
			Assert.Null(winner.brocastJPQueue);
			Assert.Empty(Engine.Errors);
			UnityEngine.Object.Destroy(second);
			Engine.Tick();
		}
	}
}
