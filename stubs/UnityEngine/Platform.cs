// A plain stand-in for the engine: application, screen, time, input, saved settings and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		/// <summary>Set by Quit; the host reads it.</summary>
		public static bool quit;

		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = Engine.SceneIndex(name);
		}

		public static void Quit()
		{
			quit = true;
		}

		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
	}

	public enum SystemLanguage
	{
		English, Arabic, Catalan, Chinese, ChineseTraditional, Croatian, Danish,
		Dutch, Finnish, French, German, Greek, Indonesian, Italian, Japanese,
		Korean, Malay, Norwegian, Polish, Portuguese, Romanian, Russian,
		SerboCroatian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>timeScale / targetFrameRate, set at the start of each frame.</summary>
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the touches and the key pressed for one frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode key;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode code) => code == key;
	}

	/// <summary>Ints kept in memory; Save writes them to a small text file beside the program.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static string file => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	public static class Debug
	{
		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
