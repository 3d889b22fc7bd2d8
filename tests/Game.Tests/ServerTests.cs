// The requests the spin and start tests don't make: the gamble, the lucky select and a spin at a bet
// the menu sets, sent by the game's own client code (the context's IMathService and IWebSocket) to
// the server stand-in; and the server's stop.
using System.IO;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Xunit;
using static GamesEvent;

public class ServerTests : IDisposable
{
	readonly GameRun run = GameRun.Start();
	IMathRNG Rng { get { return run.Get<IMathRNG>(); } }

	public void Dispose() { run.Dispose(); }

	// A pick of red: the card the server draws (0 spade, 1 heart, 2 diamond, 3 club) agrees with the
	// result, and the gamble amount doubles or is lost accordingly.
	[Fact]
	public void GambleCardColourAgreesWithTheResult()
	{
		run.Get<IGameState>().currentScene = GameScenes.GAMBLE;
		run.Get<IGameData>().gambleTimesLimit = 5;
		Rng.sumWinAmount = Rng.sumGambleAmount = 10;
		run.Dispatcher.Dispatch(GameEvents.START_PLAY_GAMBLE);
		run.Dispatcher.Dispatch(ButtonEvent.ButtonEvents.GAMBLE_ON_SELECT, "red");
		Assert.True(run.RunUntil(() => Rng.pokerHistory.Count == 1));
		uint card = Rng.pokerHistory[0];
		Assert.Equal(card == 1 || card == 2, Rng.gambleResult);
		Assert.Equal(Rng.gambleResult ? 20 : 0, Rng.sumGambleAmount);
	}

	// The free-spin times pick: the server's values become the choices and the picked one the base
	// of a retrigger.
	[Fact]
	public void LuckySelectGivesTheFreeSpinTimes()
	{
		bool shown = false;
		run.Dispatcher.AddListener(DrawEvents.SHOW_COIN_SELECTED, () => shown = true);
		Rng.freeSpinTimeSelect = 2;
		run.Get<IMathService>().GetFreeSpinTimes();
		Assert.True(run.RunUntil(() => shown));
		Assert.True(Rng.freeSpinTimes.Length > 2);
		Assert.Equal(Rng.freeSpinTimes[2], Rng.retriggerBase);
		Assert.True(Rng.retriggerBase > 0);
	}

	// Back from the operator menu the bets are 1 to the platform's largest multiple: a spin at 3 a
	// line is accepted, and the game stays on line.
	[Fact]
	public void SpinAtABetTheMenuSetsIsAccepted()
	{
		IGameData game = run.Get<IGameData>();
		run.Press(KeyCode.KeypadPlus);
		run.Press("m");
		GameObject back = Engine.Build("Return2Game: Return2GameBtnView, Button(Return2GameBtnView.isOnClick)");
		Engine.Run(2);
		Engine.Click(back);
		Engine.Run(2);
		run.Press("2");
		run.Press("2");
		Assert.Equal(3, game.betList[game.betIndex]);
		run.Press(KeyCode.Space);
		Assert.True(run.RunUntil(() => Rng.gameSeqNum != null));
		Assert.False(run.Get<ISystemObj>().websocketOffLine);
	}

	// The server stops while the game is connected: it closes the socket with a handshake first, so the
	// game goes off line and its websocket library logs no fault.
	[Fact]
	public void ServerStopClosesTheGameCleanly()
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			run.server.Dispose();
			Assert.True(run.RunUntil(() => run.Get<ISystemObj>().websocketOffLine));
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal("Link OnClose", run.Get<ISystemObj>().websocketOffLineErrorCode);
		Assert.DoesNotContain("Fatal", log.ToString());
	}
}
