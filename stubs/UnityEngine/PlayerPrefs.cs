// Stand-in for the engine (UnityEngine): PlayerPrefs, kept in a text file (GAME_PREFS_PATH, default
// playerprefs.txt in the current directory): one "type<TAB>key<TAB>value" line per key, with
// backslash, tab and line breaks escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PREFS_PATH");
				return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path;
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null) values = ReadFile();
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static void DeleteAll() { Values.Clear(); }

		/// <summary>
		/// Rewrites the whole file from memory. Changes not saved here are lost when ResetMemory
		/// drops the in-memory values.
		/// </summary>
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type, text;
				if (pair.Value is int) { type = "i"; text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture); }
				else if (pair.Value is float) { type = "f"; text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture); }
				else { type = "s"; text = (string)pair.Value; }
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}

		// Forgets the values in memory; the file is read again on next use (EngineHost.Reset).
		internal static void ResetMemory() { values = null; }

		static Dictionary<string, object> ReadFile()
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return d;
			foreach (string line in File.ReadAllText(FilePath).Split('\n'))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i") d[key] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") d[key] = float.Parse(text, CultureInfo.InvariantCulture);
				else d[key] = text;
			}
			return d;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
