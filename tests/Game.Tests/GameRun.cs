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
	IDisposable server;
	string[] args;
	public GameObject Boot;

	// args: the command line after the program name, "{server}" standing for the server's address
	// (default: the address alone).
	public static GameRun Start(bool withServer = true, params string[] args)
	{
		GameRun run = new GameRun();
		Directory.CreateDirectory(run.Folder);
		Directory.SetCurrentDirectory(run.Folder);
		// A fixed seed: the server draws the same stops on every run.
		if (withServer)
			run.server = GameServerHost.Start(new Uri(run.Address).Port, 1);
		run.args = args.Length > 0 ? args.Select(a => a.Replace("{server}", run.Address)).ToArray() : new[] { run.Address };
		run.Launch();
		return run;
	}

	// The cabinet's start-up command line, set where Environment.GetCommandLineArgs reads it.
	void Launch()
	{
		Engine.Reset();
		commandLine.SetValue(null, new[] { "Game" }.Concat(args).ToArray());
		Boot = Build("GameBootstrap: GameBootstrap\n  RootView: RootView\n    msg: TextMesh");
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

	// Scene objects as the prefab files give them: "name: Type1, Type2", two spaces of indent per
	// child level; built inactive, then woken together as a scene load does.
	public static GameObject Build(string layout)
	{
		List<GameObject> open = new List<GameObject>();
		foreach (string line in layout.Split('\n'))
		{
			int depth = (line.Length - line.TrimStart().Length) / 2;
			string[] parts = line.Trim().Split(':');
			GameObject g = new GameObject(parts[0].Trim());
			if (depth == 0)
				g.SetActive(false);
			else
				g.transform.parent = open[depth - 1].transform;
			foreach (string type in parts[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
				g.AddComponent(TypeNamed(type));
			open.RemoveRange(depth, open.Count - depth);
			open.Add(g);
		}
		open[0].SetActive(true);
		return open[0];
	}

	static Type TypeNamed(string name)
	{
		return typeof(GameBootstrap).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
			?? typeof(GameObject).Assembly.GetType("UnityEngine.UI." + name);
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
