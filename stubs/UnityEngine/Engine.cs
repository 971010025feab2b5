// Stand-in for the Unity engine (UnityEngine), not the engine itself: time, mouse input, screen,
// scenes, resources, saved preferences and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool held, down, up;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public enum ScreenOrientation { Portrait }

	public static class Screen
	{
		public static int width { get; internal set; } = 720;
		public static int height { get; internal set; } = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public enum SystemLanguage { English, Portuguese, French }

	public static class Application
	{
		public static bool runInBackground;
		public static string loadedLevelName { get; internal set; } = "";

		// Read from the machine's LANG, as a device reports its language.
		public static SystemLanguage systemLanguage =
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("pt") ? SystemLanguage.Portuguese : SystemLanguage.English;

		// As in Unity, the load happens at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLoad = name; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// A registered prefab, else a placeholder file under Assets/Resources, else null; the same
		// path gives the same object each time.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object found)) return found;
			Object result = null;
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
			if (Host.prefabs.TryGetValue(path, out Func<GameObject> make)) result = Host.Asset(make);
			else if (File.Exists(file + ".png")) result = new Texture2D(1, 1) { name = path };
			else if (File.Exists(file + ".wav"))
			{
				byte[] wav = File.ReadAllBytes(file + ".wav");
				// The length comes from the header: data bytes over bytes per sample frame, at the rate.
				result = AudioClip.Create(path, BitConverter.ToInt32(wav, 40) / BitConverter.ToInt16(wav, 32), 1, BitConverter.ToInt32(wav, 24), false);
			}
			if (result != null) loaded[path] = result;
			return result;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		// Saved as key=value lines in this file of the working folder.
		public static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int i = line.IndexOf('=');
					if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return values;
		}

		static void Set(string key, string value)
		{
			if (Values().TryGetValue(key, out string old) && old == value) return;
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		static string Get(string key) { return Values().TryGetValue(key, out string v) ? v : null; }

		public static int GetInt(string key) { return int.TryParse(Get(key), out int v) ? v : 0; }
		public static float GetFloat(string key) { return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Say(message.ToString()); }
	}
}
