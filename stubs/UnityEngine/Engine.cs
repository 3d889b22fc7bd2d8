// Stand-in for Unity's player loop: the driver host/ and the tests use to run frames, press keys and click.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float FrameTime = 1f / 30;
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static readonly List<string> Errors = new List<string>();
		public static string OpenedUrl;
		public static bool QuitCalled;

		internal static readonly List<GameObject> objects = new List<GameObject>();	// live objects, creation order
		internal static readonly List<GameObject> doomed = new List<GameObject>();		// destroyed at the end of the frame
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static HashSet<string> pending = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static readonly object logLock = new object();
		internal static Application.LogCallback logCallback;
		internal static string level;
		internal static bool constructing;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static float gameTime;
		internal static int frame;

		class Routine { public MonoBehaviour host; public IEnumerator it; public int frame; public float until; public bool stopped; }

		public static void Reset()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToArray()) Kill(g);
			objects.Clear(); doomed.Clear(); routines.Clear(); assets.Clear(); iTween.tweens.Clear();
			pending.Clear(); down.Clear(); up.Clear();
			gameTime = 0; frame = 0; Time.timeScale = 1; level = null; OpenedUrl = null; QuitCalled = false;
			lock (logLock) { logCallback = null; Errors.Clear(); }
		}

		// One frame: pending Awake/Start, Update, coroutines whose wait is over, iTween, then the end-of-frame destroys.
		public static void Tick()
		{
			frame++;
			float dt = FrameTime * Math.Max(0, Time.timeScale);
			gameTime += dt;
			up = down; down = pending; pending = new HashSet<string>();
			Flush();
			MonoBehaviour[] all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in all)
			{
				if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
				if (!mb.started && mb.enabled && !mb.destroyed) { mb.started = true; Send(mb, "Start"); }
			}
			foreach (MonoBehaviour mb in all)
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "Update");
			foreach (Routine r in routines.ToArray())
				if (!r.stopped && frame >= r.frame && gameTime >= r.until) Step(r);
			iTween.Step(dt);
			Flush();
		}

		public static void Run(int frames) { for (int i = 0; i < frames; i++) Tick(); }

		// Scene objects from a layout in the prefab files' form (the boot objects, a test's scene), woken together.
		public static GameObject Build(string layout) { return Resources.Parse(layout.Split('\n'), true); }

		public static bool RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !done(); i++) Tick();
			return done();
		}

		// The key goes down in the next frame and up in the frame after.
		public static void Press(string key) { pending.Add(key); }
		public static void Press(KeyCode key) { pending.Add(Input.Name(key)); }

		// A mouse click: on an active object's enabled uGUI Button it invokes onClick; it reaches the object's
		// OnMouseDown/OnMouseUp only through an enabled collider.
		public static void Click(GameObject target)
		{
			if (!target.live || target.destroyed) return;
			UI.Button button = target.GetComponent<UI.Button>();
			if (button != null && button.enabled && target.activeInHierarchy && button.onClickTarget != null) Send(button.onClickTarget, button.onClickMethod);
			if (!target.GetComponents<Collider2D>().Any(c => c.enabled)) return;
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Send(mb, "OnMouseDown");
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>()) Send(mb, "OnMouseUp");
		}

		// The pointer entering (or leaving) an active object: the EventSystem calls its pointer handlers.
		public static void Hover(GameObject target, bool enter)
		{
			if (!target.live || target.destroyed || !target.activeInHierarchy) return;
			foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
				if (enter ? mb is EventSystems.IPointerEnterHandler : mb is EventSystems.IPointerExitHandler)
					Send(mb, enter ? "OnPointerEnter" : "OnPointerExit", new EventSystems.PointerEventData());
		}

		// Calls the message on its most-derived declaration, any visibility; an exception is logged, not thrown.
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo m;
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message, args.Length), out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[(type, message, args.Length)] = m;
			}
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			for (int i = 0; i < args.Length; i++) args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.live || !g.activeInHierarchy) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			foreach (Transform k in g.transform.children.ToArray()) AwakeTree(k.gameObject);
		}

		// The console stands for the screen.
		internal static string Show(Object shownOn, string old, string text)
		{
			if (text != old) Console.WriteLine(shownOn.name + ": " + text);
			return text;
		}

		internal static void LogException(Exception e)
		{
			Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
		}

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			lock (logLock)
			{
				if (type == LogType.Exception || type == LogType.Error)
				{
					Errors.Add(condition + "\n" + stackTrace);
					Console.Error.WriteLine(condition + "\n" + stackTrace);
				}
				try { logCallback?.Invoke(condition, stackTrace, type); }
				catch (Exception e) { Errors.Add(e.ToString()); }
			}
		}

		// Coroutines: the first segment runs now, the rest once a frame after their wait is over.
		internal static void StartCoroutine(MonoBehaviour host, IEnumerator it)
		{
			Routine r = new Routine { host = host, it = it };
			routines.Add(r);
			Step(r);
		}

		internal static void StopCoroutine(IEnumerator it)
		{
			foreach (Routine r in routines.Where(r => r.it == it).ToArray()) { r.stopped = true; routines.Remove(r); }
		}

		static void Step(Routine r)
		{
			bool more = false;
			if (!r.host.destroyed)
			{
				try { more = r.it.MoveNext(); }
				catch (Exception e) { LogException(e); }
			}
			if (!more || r.stopped) { routines.Remove(r); return; }
			r.frame = frame + 1;
			r.until = r.it.Current is WaitForSeconds w ? gameTime + w.seconds : 0;
		}

		static void Flush()
		{
			while (doomed.Count > 0)
			{
				GameObject g = doomed[0];
				doomed.RemoveAt(0);
				if (!g.destroyed) { g.transform.parent = null; Kill(g); }
			}
		}

		// OnDestroy on the object and its children, then they are gone.
		static void Kill(GameObject g)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				if (mb.awoken) Send(mb, "OnDestroy");
			foreach (Transform k in g.transform.children.ToArray()) Kill(k.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		// Instantiate: copies the hierarchy and the serialised fields, remapping inner references, then wakes the copy.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Copy(original, null, map);
			root._name = original._name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component)
					for (Type t = p.Key.GetType(); t != typeof(object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (Serialised(f)) f.SetValue(p.Value, Remap(f.GetValue(p.Key), map));
			AwakeTree(root);
			return root;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(g._name, true);
			c.activeSelf = g.activeSelf;
			map[g] = c;
			foreach (Component k in g.components) map[k] = c.Attach(k.GetType());
			c.transform.parent = parent;
			foreach (Transform k in g.transform.children) Copy(k.gameObject, c.transform, map);
			return c;
		}

		// As Unity serialises: public fields of the scripts, every field of the engine's own components;
		// values, strings, object references and arrays (other class instances stay the copy's own).
		static bool Serialised(FieldInfo f)
		{
			Type t = f.FieldType;
			return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.DeclaringType.Assembly == typeof(Engine).Assembly)
				&& (t.IsValueType || t == typeof(string) || t.IsArray || typeof(Object).IsAssignableFrom(t));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object n;
			if (v is Object o) return map.TryGetValue(o, out n) ? n : o;
			if (v is Object[] a) { Object[] b = (Object[])a.Clone(); for (int i = 0; i < b.Length; i++) b[i] = (Object)Remap(b[i], map); return b; }
			return v is Array arr ? arr.Clone() : v;
		}
	}
}
