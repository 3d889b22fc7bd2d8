// Stand-in for Unity's static services: Application, Debug, Time, Screen, Input, coroutine waits and value types.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum KeyCode { Space, KeypadPlus, KeypadMinus, F2, Escape }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string loadedLevelName { get { return Engine.level; } }

		// No scene content: records the level and, at the end of the frame, destroys what DontDestroyOnLoad did not keep.
		public static void LoadLevel(string name)
		{
			Engine.level = name;
			// The scene itself is not here; the screen shows which one is up.
			Console.WriteLine("[level " + name + "]");
			Engine.doomed.AddRange(Engine.objects.Where(g => g.transform.parent is null && !g.kept));
		}

		public static void RegisterLogCallback(LogCallback handler) { lock (Engine.logLock) Engine.logCallback = handler; }
		/// <summary>
		/// Only sets a flag in this stub; Unity closes the player.
		/// </summary>
		public static void Quit() { Engine.QuitCalled = true; }
		/// <summary>
		/// Only records the URL in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.OpenedUrl = url; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message?.ToString(), "", LogType.Log); }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// Does nothing in this stub; Unity changes the screen resolution.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Answers from the keys the driver fed for this frame (Engine.Press); KeyCodes go by their Unity key names.
	public static class Input
	{
		internal static string Name(KeyCode key)
		{
			return key == KeyCode.KeypadPlus ? "[+]" : key == KeyCode.KeypadMinus ? "[-]" : key.ToString().ToLowerInvariant();
		}

		public static bool GetKeyDown(string name) { return Engine.down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return Engine.up.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		/// <summary>
		/// In this stub this is true only in the frame the key went down, as with GetKeyDown;
		/// Unity's GetKey stays true in every frame the key is held.
		/// </summary>
		public static bool GetKey(string name) { return Engine.down.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
	}

	// Waits in game time, which follows Time.timeScale.
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
