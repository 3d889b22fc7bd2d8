// Stand-in for Unity's assets: Resources (plain-text prefabs, else blank placeholders), AssetBundle, WWW, Sprite, Texture2D, AudioClip, Material.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return Load<GameObject>(path); }

		public static T Load<T>(string path) where T : Object
		{
			if (Engine.constructing)
				throw new UnityException("Load is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
			Object asset;
			string key = typeof(T).Name + ":" + path;
			if (!Engine.assets.TryGetValue(key, out asset))
			{
				string file = Path.Combine(Engine.ResourcesRoot, path + ".prefab");
				string name = path.Substring(path.LastIndexOf('/') + 1);
				if (typeof(T) != typeof(GameObject)) asset = Blank<T>(name);
				else asset = File.Exists(file) ? Parse(File.ReadAllLines(file), false) : new GameObject(name, false);
				Engine.assets[key] = asset;
			}
			return (T)asset;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Enumerable.Range(0, 10).Select(i => Blank<T>(path + "_" + i)).ToArray();
		}

		public static void UnloadUnusedAssets() { }

		internal static T Blank<T>(string name) where T : Object
		{
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			asset._name = name;
			return asset;
		}

		// One object a line, "name: Type1, Type2", two spaces of indent per child level: a template, or
		// live objects woken together once the whole tree is built, as a scene load does. A Button's
		// onClick call is written "Button(Type.method)": the public method of the object's component Type.
		internal static GameObject Parse(IEnumerable<string> lines, bool live)
		{
			List<Transform> open = new List<Transform>();
			foreach (string line in lines.Where(l => l.Trim().Length > 0))
			{
				int depth = (line.Length - line.TrimStart().Length) / 2;
				string[] parts = line.Trim().Split(':');
				GameObject g = new GameObject(parts[0].Trim(), live);
				if (live && depth == 0) g.activeSelf = false;
				UI.Button button = null;
				string[] call = null;
				if (parts.Length > 1)
					foreach (string type in parts[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
					{
						string[] t = type.TrimEnd(')').Split('(');
						Component c = g.Attach(FindType(t[0]));
						if (t.Length > 1) { button = (UI.Button)c; call = t[1].Split('.'); }
					}
				if (button != null)
				{
					button.onClickTarget = (MonoBehaviour)g.GetComponent(FindType(call[0]));
					button.onClickMethod = call[1];
				}
				if (depth > 0) g.transform.parent = open[depth - 1];
				open.RemoveRange(depth, open.Count - depth);
				open.Add(g.transform);
			}
			if (live) open[0].gameObject.SetActive(true);
			return open[0].gameObject;
		}

		// The loaded assemblies first, then the ones they reference (the game's may not be loaded yet).
		static Type FindType(string name)
		{
			Assembly[] loaded = AppDomain.CurrentDomain.GetAssemblies();
			return loaded.Concat(loaded.SelectMany(a => a.GetReferencedAssemblies()).Select(Referenced).Where(a => a != null))
				.SelectMany(a => new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name }.Select(n => a.GetType(n)))
				.FirstOrDefault(t => t != null) ?? throw new ArgumentException("prefab component type not found: " + name);
		}

		static Assembly Referenced(AssemblyName name)
		{
			try { return Assembly.Load(name); }
			catch (Exception) { return null; }
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class AssetBundle : Object
	{
		// Null when the file is not there.
		public static AssetBundle LoadFromFile(string path) { return File.Exists(path) ? new AssetBundle() : null; }
		public T LoadAsset<T>(string name) where T : Object { return Resources.Blank<T>(name); }
	}

	// Legacy download: done in the frame after it starts (a yield on it waits that long), always giving
	// a blank bundle; its bundle is null until then.
	public class WWW : IDisposable
	{
		readonly int started = Engine.frame;
		readonly AssetBundle bundle = new AssetBundle();
		public bool isDone { get { return Engine.frame > started; } }
		public AssetBundle assetBundle { get { return isDone ? bundle : null; } }
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(); }
		public void Dispose() { }
	}

	public class Texture2D : Object
	{
		public int width = 64, height = 64;
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
	}

	public class AudioClip : Object { }
	public class Material : Object { }
}
