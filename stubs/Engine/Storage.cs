// Plain stand-in for the Unity engine: PlayerPrefs and RemoteSettings, kept in plain files.
// PlayerPrefs: the file named by the environment variable GAME_SAVE_FILE (default savedata.txt in
// the working directory), one "key<TAB>value" line each, with \t, \n and \\ escaped.
// RemoteSettings: the key=value file named by GAME_REMOTE_SETTINGS (default remote-settings.txt
// beside the program).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("GAME_SAVE_FILE") ?? "savedata.txt"; }
		}

		internal static void Reload()
		{
			s_Values = null;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string s_Line in File.ReadAllLines(FilePath))
						{
							int n_Tab = s_Line.IndexOf('\t');
							if (n_Tab > 0)
							{
								s_Values[Unescape(s_Line.Substring(0, n_Tab))] = Unescape(s_Line.Substring(n_Tab + 1));
							}
						}
					}
				}
				return s_Values;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					sb.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? string.Empty;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			string s_Value;
			return Values.TryGetValue(key, out s_Value) ? s_Value : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		/// <summary>
		/// Only this call writes the file, whereas Unity also writes PlayerPrefs to disk when the
		/// application quits, so values set after the last Save are lost here when the process
		/// ends.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class RemoteSettings
	{
		static Dictionary<string, string> s_Values;

		internal static void Reload()
		{
			s_Values = null;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					// Values come from a local file read once on first use, not from Unity's
					// remote settings service, so later edits to the file are seen only after
					// Reload clears the cache.
					string s_Path = Environment.GetEnvironmentVariable("GAME_REMOTE_SETTINGS") ?? Path.Combine(AppContext.BaseDirectory, "remote-settings.txt");
					if (File.Exists(s_Path))
					{
						foreach (string s_Line in File.ReadAllLines(s_Path))
						{
							int n_Equals = s_Line.IndexOf('=');
							if (n_Equals > 0 && !s_Line.TrimStart().StartsWith("#"))
							{
								s_Values[s_Line.Substring(0, n_Equals).Trim()] = s_Line.Substring(n_Equals + 1).Trim();
							}
						}
					}
				}
				return s_Values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string s_Value;
			return Values.TryGetValue(key, out s_Value) ? s_Value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			int n_Value;
			return int.TryParse(GetString(key, null), out n_Value) ? n_Value : defaultValue;
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			bool b_Value;
			return bool.TryParse(GetString(key, null), out b_Value) ? b_Value : defaultValue;
		}
	}
}
