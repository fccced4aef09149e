// Stand-in for Unity's PlayerPrefs: strings kept in a file (one escaped key=value a line), read lazily, written on every Set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string mFilePath;
		static Dictionary<string, string> mCache;

		// Default: env var PROGRAM_PLAYERPREFS, else a file in the user's local app-data folder.
		public static string FilePath
		{
			get
			{
				if (mFilePath == null)
				{
					mFilePath = Environment.GetEnvironmentVariable("PROGRAM_PLAYERPREFS");
					if (string.IsNullOrEmpty(mFilePath))
						mFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program", "PlayerPrefs.prefs");
				}
				return mFilePath;
			}
			set
			{
				mFilePath = value;
				mCache = null;
			}
		}

		public static string GetString(string _key)
		{
			return GetString(_key, string.Empty);
		}

		public static string GetString(string _key, string _defaultValue)
		{
			string value;
			return Prefs().TryGetValue(_key, out value) ? value : _defaultValue;
		}

		public static void SetString(string _key, string _value)
		{
			Prefs()[_key] = _value;
			Save();
		}

		public static bool HasKey(string _key)
		{
			return Prefs().ContainsKey(_key);
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in Prefs())
				sb.Append(Escape(pair.Key)).Append('=').Append(Escape(pair.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, sb.ToString());
		}

		/// <summary>
		/// Unity's PlayerPrefs has no such member, nor FilePath; here the next read reloads the
		/// file.
		/// </summary>
		internal static void DropCache()
		{
			mCache = null;
		}

		static Dictionary<string, string> Prefs()
		{
			if (mCache != null)
				return mCache;
			mCache = new Dictionary<string, string>();
			if (!File.Exists(FilePath))
				return mCache;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int eq = FindSeparator(line);
				if (eq >= 0)
					mCache[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
			}
			return mCache;
		}

		static string Escape(string _s)
		{
			return _s.Replace("\\", "\\\\").Replace("=", "\\e").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string _s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < _s.Length; i++)
			{
				if (_s[i] != '\\' || i + 1 == _s.Length)
				{
					sb.Append(_s[i]);
					continue;
				}
				char c = _s[++i];
				sb.Append(c == 'e' ? '=' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		// The first '=' not escaped by a backslash.
		static int FindSeparator(string _line)
		{
			for (int i = 0; i < _line.Length; i++)
			{
				if (_line[i] == '\\')
					i++;
				else if (_line[i] == '=')
					return i;
			}
			return -1;
		}
	}
}
