// Does the engine's part: the boot scene's objects, about 30 frames a second, typed keys as key presses.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

static class Program
{
	static void Main()
	{
		// The boot scene: GameBootstrap with RootView below it and RootView's "msg" text; built
		// inactive, then woken as a scene load does. GameBootstrap reads the command line itself.
		GameObject boot = new GameObject("GameBootstrap");
		boot.SetActive(false);
		boot.AddComponent<GameBootstrap>();
		GameObject root = new GameObject("RootView");
		root.transform.parent = boot.transform;
		root.AddComponent<RootView>();
		GameObject msg = new GameObject("msg");
		msg.transform.parent = root.transform;
		msg.AddComponent<TextMesh>();

		Console.WriteLine("Keys (then Enter): a 1-5 g n m k d l as typed, space = Space, + and - = keypad +/-, h = F2, e = Esc. End of input or Ctrl+C stops.");
		ConcurrentQueue<char> typed = new ConcurrentQueue<char>();
		bool stop = false, ended = false;
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				foreach (char c in line) typed.Enqueue(c);
			ended = true;
		}) { IsBackground = true }.Start();

		boot.SetActive(true);
		for (int frame = 0; !stop; frame++)
		{
			char c;
			// One key every third frame once the start is done (a level loaded, or the OFF LINE
			// board): down in one frame, up in the next. End of input stops after the keys typed.
			bool ready = frame % 3 == 0 && (Application.loadedLevelName != null || GameObject.Find("ErrorBoard") != null);
			if (ready && typed.TryDequeue(out c))
			{
				if (c == ' ') Engine.Press(KeyCode.Space);
				else if (c == '+') Engine.Press(KeyCode.KeypadPlus);
				else if (c == '-') Engine.Press(KeyCode.KeypadMinus);
				else if (c == 'h') Engine.Press(KeyCode.F2);
				else if (c == 'e') Engine.Press(KeyCode.Escape);
				else Engine.Press(c.ToString());
			}
			else if (ready && ended)
				break;
			Engine.Tick();
			Thread.Sleep(33);
		}
		// Destroying GameBootstrap runs StopCommand (PROGRAM_DESTROY).
		UnityEngine.Object.Destroy(boot);
		Engine.Tick();
	}
}
