// The start (StartCommand, StopCommand, SiganatureCommand) through GameBootstrap and the real context.
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	static string Text(GameObject board, string child) { return board.transform.FindChild(child).GetComponent<TextMesh>().text; }

	// Settings from the command line, the log, the platform, login, strips, bundles, INIT_DONE and the
	// base-game level; the EEPROM holds no signature, so the check stays not ready.
	[Fact]
	public void StartsAgainstTheServer()
	{
		using (GameRun run = GameRun.Start(true, "-log", "{server}"))
		{
			Assert.Equal(run.Address, run.Get<ICommandLinDefine>().ServerIP);
			Assert.True(File.Exists(Path.Combine(run.Folder, "log.txt")));
			Assert.Equal("BaseGameSceneTypeJ", Application.loadedLevelName);
			Assert.Equal(GamesEvent.GameScenes.BASE_GAME, run.Get<IGameState>().currentScene);
			Assert.NotNull(run.Get<IGameData>().betList);
			Assert.Equal(5, run.Get<IMathStrips>().baseGameStripList.Count);
			Assert.NotNull(run.Get<IGameObj>().baseGameBundle);
			Assert.Null(GameObject.Find("msg"));
			Assert.Null(GameObject.Find("ErrorBoard"));
			Assert.Empty(Engine.Errors);

			ISystemObj sys = run.Get<ISystemObj>();
			Assert.True(sys.PlatformReady);
			Assert.False(sys.SiganatureCheckReady);
			run.Get<IEEPROMData>().GameDomSignature = new byte[32];
			run.Dispatcher.Dispatch(SystemEvent.SystemEvents.CACLUTE_SIGANATURE);
			Assert.False(sys.SiganatureCheckReady);
		}
	}

	// No server at the address, or no address at all: the OFF LINE board.
	[Theory]
	[InlineData("{server}", "Link OnClose")]
	[InlineData("-log", "No server address")]
	public void OfflineShowsTheBoard(string arg, string context)
	{
		using (GameRun run = GameRun.Start(false, arg))
		{
			GameObject board = GameObject.Find("ErrorBoard");
			Assert.NotNull(board);
			Assert.Equal("OFF LINE", Text(board, "title"));
			Assert.Equal(context, Text(board, "context"));
			Assert.Null(Application.loadedLevelName);
		}
	}

	// Switched off after a key-in: StopCommand closes the platform, and the next start restores the
	// saved round once the login has brought the lists it restores into.
	[Fact]
	public void RestartStopsThenRecoversAfterTheLogin()
	{
		using (GameRun run = GameRun.Start())
		{
			ISystemObj before = run.Get<ISystemObj>();
			run.Press(KeyCode.KeypadPlus);
			Assert.Equal(100, run.Get<IGameData>().cash);

			run.Restart();
			Assert.False(before.PlatformReady);
			Assert.True(run.RunUntil(() => run.Get<IGameData>().cash == 100));
			Assert.Equal("BaseGameSceneTypeJ", Application.loadedLevelName);
			Assert.Empty(Engine.Errors);
		}
	}
}
