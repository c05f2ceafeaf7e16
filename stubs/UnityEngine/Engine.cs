// Stand-in of the Unity engine (not Unity itself): time, input, logging, saved prefs, scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Real seconds: the host's frame lengths, not scaled by timeScale.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>Kept in one file under Application.persistentDataPath, read back on every get.</summary>
	public static class PlayerPrefs
	{
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Load()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File)) {
					int i = line.IndexOf('=');
					if (i > 0) d[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return d;
		}
		static string Get(string key)
		{
			string v;
			return Load().TryGetValue(key, out v) ? v : null;
		}
		static void Set(string key, string value)
		{
			Dictionary<string, string> d = Load();
			d[key] = value;
			System.IO.File.WriteAllLines(File, d.Select(p => p.Key + "=" + p.Value));
		}
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool allowSceneActivation = true;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		/// <summary>There are no build settings here: scenes are known by name only.</summary>
		public static int loadedLevel { get { return 0; } }
		public static string loadedLevelName { get; internal set; }
		/// <summary>The folder named by the PERSISTENT_DATA_PATH environment variable.</summary>
		public static string persistentDataPath
		{
			get {
				string dir = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "sniper-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static void Quit() { Debug.Log("Application.Quit"); }
		/// <summary>At the end of the frame every object but those kept by DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>Progress stops at 0.9 while allowSceneActivation is false.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { level = name };
			Host.loads.Add(op);
			return op;
		}
	}

	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>No assets here: a blank clip named after the path.</summary>
		public static Object Load(string path) { return new AudioClip { name = path }; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}
