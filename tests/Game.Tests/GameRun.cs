// The shared harness: the game started as the cabinet starts it (boot objects, command line, server
// stand-in on 127.0.0.1, records in a temporary working folder), driven frame by frame.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
	static readonly FieldInfo commandLine = typeof(Environment).GetField("s_commandLineArgs", BindingFlags.Static | BindingFlags.NonPublic);
	readonly string oldDir = Directory.GetCurrentDirectory();
	readonly string[] oldArgs = Environment.GetCommandLineArgs();
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "gamerun-" + Guid.NewGuid().ToString("N"));
	public readonly string Address = "ws://127.0.0.1:" + FreePort();
	internal IDisposable server;
	string[] args;
	public GameObject Boot;

	// args: the command line after the program name, "{server}" standing for the server's address
	// (default: the address alone).
	public static GameRun Start(bool withServer = true, params string[] args) { return Start(withServer, null, args); }

	// hitChance: the server's jackpot hit chance per spin, in place of gem.json's.
	public static GameRun Start(bool withServer, double? hitChance, params string[] args)
	{
		GameRun run = new GameRun();
		Directory.CreateDirectory(run.Folder);
		Directory.SetCurrentDirectory(run.Folder);
		// A fixed seed: the server draws the same stops on every run.
		if (withServer)
			run.server = GameServerHost.Start(new Uri(run.Address).Port, 1, hitChance);
		run.args = args.Length > 0 ? args.Select(a => a.Replace("{server}", run.Address)).ToArray() : new[] { run.Address };
		run.Launch();
		return run;
	}

	// The cabinet's start-up command line, set where Environment.GetCommandLineArgs reads it.
	void Launch()
	{
		Engine.Reset();
		commandLine.SetValue(null, new[] { "Game" }.Concat(args).ToArray());
		Boot = Engine.Build("GameBootstrap: GameBootstrap\n  RootView: RootView\n    msg: TextMesh");
		RunUntil(() => Application.loadedLevelName != null && Get<IMathStrips>().baseGameStripList.Count > 0 || GameObject.Find("ErrorBoard") != null);
		Engine.Run(2);
	}

	public T Get<T>() { return ((MVCSContext)Boot.GetComponent<GameBootstrap>().context).injectionBinder.GetInstance<T>(); }
	public IEventDispatcher Dispatcher { get { return Boot.GetComponent<GameBootstrap>().contextDispatcher; } }

	public void Press(string key) { Engine.Press(key); Engine.Run(3); }
	public void Press(KeyCode key) { Engine.Press(key); Engine.Run(3); }

	// Frames, with a moment between them for the server's replies.
	public bool RunUntil(Func<bool> done, int maxFrames = 3000)
	{
		for (int i = 0; i < maxFrames && !done(); i++)
		{
			Engine.Tick();
			Thread.Sleep(1);
		}
		return done();
	}

	// Once the reply is in and each reel is told to stop, its last symbol reports the stop, as the end
	// event of its stop animation does.
	public bool StopReels()
	{
		IMathRNG rng = Get<IMathRNG>();
		SymbolView[] last = Enumerable.Range(0, 5).Select(x => GameObject.Find("Reel" + x).transform.FindChild("Reel" + x + "_5").GetComponent<SymbolView>()).ToArray();
		if (!RunUntil(() => !rng.waitRNG && last.All(s => s.GetComponent<Animator>().GetBool("wantStop"))))
			return false;
		foreach (SymbolView s in last)
			s.symbolIsStoped();
		return true;
	}

	// Switched off (GameBootstrap destroyed: StopCommand) and on again in the same folder.
	public void Restart()
	{
		Stop();
		Launch();
	}

	void Stop()
	{
		UnityEngine.Object.Destroy(Boot);
		Engine.Tick();
	}

	public void Dispose()
	{
		Stop();
		Engine.Reset();
		server?.Dispose();
		commandLine.SetValue(null, oldArgs);
		Directory.SetCurrentDirectory(oldDir);
		Directory.Delete(Folder, true);
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}
