// Stand-in for UnityEngine's static services: Time, Screen, Input, Debug, Application, PlayerPrefs,
// Resources. Time and Input are what the host feeds; Screen has a fixed size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static services for a headless run: time and input are fields the host
	/// sets, preferences are kept in one text file, and loading a level or quitting is only
	/// recorded.
	/// </summary>
	public static class Time
	{
		internal static float s_DeltaTime, s_Time, s_LevelStart;
		internal static int s_FrameCount;
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float time { get { return s_Time; } }
		/// <summary>
		/// Here this is the same value as time, the host-fed clock, whereas in Unity it is real
		/// time since the player started.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_Time; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelStart; } }
		public static int frameCount { get { return s_FrameCount; } }
	}

	public static class Screen
	{
		/// <summary>
		/// This stub always gives 1280 by 720, whereas Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// One finger, fed by the host: it is both the mouse (Fire1) and touch 0.
	public static class Input
	{
		internal static bool s_Pressed, s_WasPressed;
		internal static Vector3 s_Position, s_LastPosition;

		public static Vector3 mousePosition { get { return s_Position; } }
		/// <summary>
		/// The button name is ignored, as is the mouse button number below, so every query reads
		/// the one host-fed press; Unity tells them apart.
		/// </summary>
		public static bool GetButton(string name) { return s_Pressed; }
		public static bool GetButtonDown(string name) { return s_Pressed && !s_WasPressed; }
		public static bool GetButtonUp(string name) { return !s_Pressed && s_WasPressed; }
		public static bool GetMouseButton(int button) { return GetButton("Fire1"); }
		public static bool GetMouseButtonDown(int button) { return GetButtonDown("Fire1"); }
		public static bool GetMouseButtonUp(int button) { return GetButtonUp("Fire1"); }
		public static int touchCount { get { return s_Pressed || s_WasPressed ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			Touch t = new Touch();
			t.position = s_Position;
			t.deltaPosition = s_Position - s_LastPosition;
			if (!s_WasPressed) t.phase = TouchPhase.Began;
			else if (!s_Pressed) t.phase = TouchPhase.Ended;
			else t.phase = (s_Position - s_LastPosition).magnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { English = 10, Japanese = 22, Unknown = 42 }

	public static class Application
	{
		/// Addresses opened with OpenURL, in order.
		public static List<string> s_OpenedURLs = new List<string>();
		/// The scene the game asked for with LoadLevel; the host ends the run on it.
		public static string s_RequestedLevel;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return "GameMain"; } }
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
		public static void LoadLevel(string name) { s_RequestedLevel = name; Debug.Log("LoadLevel " + name); }
		public static void OpenURL(string url) { s_OpenedURLs.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Unity's Quit ends the player; this stub only sets an empty requested level.
		/// </summary>
		public static void Quit() { s_RequestedLevel = ""; }
	}

	/// Kept in one file whose path the host sets (EngineHost.Reset); written by Save and at quit.
	public static class PlayerPrefs
	{
		internal static string s_Path;
		static Dictionary<string, string> s_Values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (s_Path != null && File.Exists(s_Path))
				{
					foreach (string line in File.ReadAllLines(s_Path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) s_Values[line.Substring(0, tab)] = Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(tab + 1)));
					}
				}
				return s_Values;
			}
		}
		internal static void Reload() { s_Values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			float f;
			return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void Save()
		{
			if (s_Path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values)
				sb.Append(kv.Key).Append('\t').Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(kv.Value))).Append('\n');
			File.WriteAllText(s_Path, sb.ToString());
		}
	}

	/// Resources.Load(path) reads the placeholder Assets/Resources/<path>.txt.
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject[] roots = Placeholder.Load("Resources/" + path);
			return roots == null || roots.Length == 0 ? null : roots[0];
		}
	}
}
