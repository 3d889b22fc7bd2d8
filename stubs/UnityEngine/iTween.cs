// Stand-in for the iTween plug-in: ValueTo calls the named update callback on the target's scripts each frame, then the complete callback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutCirc }

	internal class Tween { public GameObject target; public string name, onupdate, oncomplete; public double from, to, time, delay, elapsed; public EaseType ease; }

	internal static readonly List<Tween> tweens = new List<Tween>();

	// Keys: from, to, time (or speed), delay, easetype, name, onupdate, oncomplete.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Tween t = new Tween { target = target, name = (string)args["name"], onupdate = (string)args["onupdate"], oncomplete = (string)args["oncomplete"],
			from = Convert.ToDouble(args["from"]), to = Convert.ToDouble(args["to"]), time = 1, delay = Convert.ToDouble(args["delay"]) };
		if (args.ContainsKey("time")) t.time = Convert.ToDouble(args["time"]);
		else if (args.ContainsKey("speed")) t.time = Math.Abs(t.to - t.from) / Convert.ToDouble(args["speed"]);
		if (args.ContainsKey("easetype")) t.ease = (EaseType)args["easetype"];
		tweens.Add(t);
	}

	public static void StopByName(string name) { tweens.RemoveAll(t => t.name == name); }

	// Advances every tween by the frame's game time.
	internal static void Step(float dt)
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			if (t.target == null) { tweens.Remove(t); continue; }
			t.elapsed += dt;
			if (t.elapsed < t.delay) continue;
			double p = t.time > 0 ? Math.Min(1, (t.elapsed - t.delay) / t.time) : 1;
			if (t.ease == EaseType.easeOutCirc) p = Math.Sqrt(1 - (p - 1) * (p - 1));
			Send(t, t.onupdate, (float)(t.from + (t.to - t.from) * p));
			if (t.elapsed - t.delay < t.time || !tweens.Remove(t)) continue;
			Send(t, t.oncomplete);
		}
	}

	static void Send(Tween t, string message, params object[] args)
	{
		if (message != null)
			foreach (MonoBehaviour mb in t.target.GetComponents<MonoBehaviour>()) Engine.Send(mb, message, args.ToArray());
	}
}
