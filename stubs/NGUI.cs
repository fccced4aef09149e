// Stand-in for NGUI: UILabel with its text, and Localization reading key,text lines from the text asset "Localization".
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}

public static class Localization
{
	static Dictionary<string, string> mTexts;

	// The text of a key; an unknown key or an empty text gives the key itself.
	public static string Get(string _key)
	{
		if (mTexts == null)
			Load();
		string text;
		return mTexts.TryGetValue(_key, out text) && text != string.Empty ? text : _key;
	}

	// Lines "key,text": split at the first comma only, so the text may hold commas.
	static void Load()
	{
		mTexts = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization", typeof(TextAsset)) as TextAsset;
		if (asset == null)
			return;
		foreach (string raw in asset.text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			int comma = line.IndexOf(',');
			if (comma > 0)
				mTexts[line.Substring(0, comma)] = line.Substring(comma + 1);
		}
	}

	internal static void DropCache()
	{
		mTexts = null;
	}
}
