// Stands in for Unity's player: the loaded level's objects, the frame loop, time, saved prefs and
// the application. Engine itself is not Unity's API: it is the part the host drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<int> loader;
		public static bool quit;
		public static HashSet<string> printed = new HashSet<string>();
		internal static int next = -1;

		public static void Load(int level)
		{
			objects.Clear();
			next = -1;
			Application.loadedLevel = level;
			loader(level);
		}

		public static void Frame()
		{
			Time.frames += Time.timeScale;
			GUI.Begin();
			var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			behaviours.ForEach(b => Call(b, "Update"));
			behaviours.ForEach(b => b.Resume());
			// OnGUI runs once per frame here, whereas Unity can call it several times per frame,
			// once per GUI event.
			behaviours.ForEach(b => Call(b, "OnGUI"));
			Input.lastKey = Input.key;
			Input.touchBegan = false;
			if (next >= 0)
				Load(next);
		}

		internal static void Call(object target, string method)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
		}
	}

	public static class Time
	{
		internal static double frames;
		public static float timeScale = 1;
		/// <summary>
		/// Time advances a fixed 1/30 s per frame, scaled by timeScale, rather than by the real
		/// clock as in Unity.
		/// </summary>
		public static float time => (float)(frames / 30);
		public static float deltaTime => timeScale / 30;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int level) => Engine.next = level;
		public static void Quit() => Engine.quit = true;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				var file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
				if (file != path)
				{
					path = file;
					prefs = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;
		public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void Save()
		{
			var lines = Prefs.Select(p => p.Key + "=" + p.Value).ToList();
			File.WriteAllLines(path, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Each distinct message prints only once until printed is cleared, while Unity logs
			// every call.
			if (Engine.printed.Add(message + ""))
				Console.WriteLine(message);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("Activity indicator style " + style);
		public static void StartActivityIndicator() => Debug.Log("Activity indicator started");
		public static void StopActivityIndicator() => Debug.Log("Activity indicator stopped");
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}
}
