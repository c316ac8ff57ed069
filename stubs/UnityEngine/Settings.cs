// A plain stand-in of the Unity engine, not the engine: saved preferences, settings, logging and
// the Social API that hands reports on to the active platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// Kept in a plain text file named by PLAYERPREFS_FILE (playerprefs.txt in the working folder
	/// if unset): one "int key=value" or "string key=value" line a key. It is read at first use and
	/// written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
					{
						int space = line.IndexOf(' '), equals = line.IndexOf('=');
						if (space > 0 && equals > space)
						{
							string key = line.Substring(space + 1, equals - space - 1), value = line.Substring(equals + 1);
							prefs[key] = line.StartsWith("int ") ? int.Parse(value) : value;
						}
					}
				}
				return prefs;
			}
		}

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key) => Prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
		public static string GetString(string key) => Prefs.TryGetValue(key, out object value) && value is string s ? s : "";
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void DeleteAll() => Prefs.Clear();

		public static void Save()
		{
			File.WriteAllLines(FilePath, Prefs.Select(p => (p.Value is int ? "int " : "string ") + p.Key + "=" + p.Value));
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>
		/// On the phone this opens the store app or a browser; here it prints the URL.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static Logger logger = new Logger();

		public static void Log(object message)
		{
			if (logger.logEnabled)
			{
				Console.WriteLine(message);
			}
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

		/// <summary>
		/// The platform until another is activated: no one signs in and every report fails.
		/// </summary>
		class Local : ISocialPlatform, ILocalUser
		{
			public bool authenticated => false;
			public ILocalUser localUser => this;
			public void Authenticate(Action<bool> callback) => callback(false);
			public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}
