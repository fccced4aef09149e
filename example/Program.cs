using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds SceneMain and the first map, lets the game start (a new game plays the
/// prologue walk), then plays the presses read from standard input, one a line, and prints what
/// the game shows and keeps. Progress is kept in the PlayerPrefs file, so a second run goes on.
///   up | down | left | right [N] walk (N tiles, the key held) or turn
///   action                       act on the faced tile
///   use ITEM                     use an item on the faced tile
///   N                            pick choice N (0, 1, 2) of the choice popup
///   DIGITS                       enter the digits on the password pad
///   ok                           close the message popup / next dialogue line
///   cancel                       close the password pad
///   skip                         the skip button, when shown
///   wait [SECONDS]               let time pass (1 s)
/// </summary>
public static class Program
{
	const float Step = 0.05f;

	static SceneMainHost mHost;
	static string mLastCenter = string.Empty;
	static string mLastState = string.Empty;
	static string mLastSaved = string.Empty;

	public static void Main()
	{
		// The intro scene: its controller hands over to SceneMain, whose objects are built below.
		new GameObject("IntroController").AddComponent<csIntroController>();
		Host.Frame(Step);
		Console.WriteLine("intro -> " + Application.loadedLevelName);

		MapHost.BuildFirstMap();
		mHost = SceneMainHost.Build();
		Console.WriteLine("progress file: " + PlayerPrefs.FilePath);
		Run(6f);
		Show();

		string line;
		while((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if(line == string.Empty)
			{
				continue;
			}
			Console.WriteLine("> " + line);
			Press(line);
			Show();
		}
	}

	static void Press(string _line)
	{
		string[] words = _line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string word = words[0].ToLowerInvariant();
		if(word == "up" || word == "down" || word == "left" || word == "right")
		{
			mHost.HoldDirection(word.ToUpperInvariant(), words.Length > 1 ? int.Parse(words[1]) : 1, () => Run(Step));
			Run(1f);
		}
		else if(word == "action")
		{
			mHost.Player.InputAction();
			Run(1f);
		}
		else if(word == "use" && words.Length > 1)
		{
			mHost.Player.InputUseItem(words[1]);
			Run(1f);
		}
		else if(IsNumber(word) && mHost.mActionPopup.gameObject.activeSelf)
		{
			int index = int.Parse(word);
			if(index < mHost.mActionPopup.mButtons.Count && mHost.mActionPopup.mButtons[index].gameObject.activeSelf)
			{
				mHost.PickChoice(index);
			}
			Run(1f);
		}
		else if(IsNumber(word) && mHost.mPasswordPopup.gameObject.activeSelf)
		{
			mHost.PressDigits(word);
			Run(1f);
		}
		else if(word == "ok" && mHost.mCharacterPopup.gameObject.activeSelf)
		{
			mHost.mCharacterPopup.MessageButtonAction();
			Run(1f);
		}
		else if(word == "ok" && mHost.mMessagePopup.gameObject.activeSelf)
		{
			mHost.mMessagePopup.MessageButtonAction();
			Run(1f);
		}
		else if(word == "cancel" && mHost.mPasswordPopup.gameObject.activeSelf)
		{
			mHost.mPasswordPopup.CloseButtonAction();
			Run(0.1f);
		}
		else if(word == "skip" && mHost.mSkipButton.activeSelf)
		{
			mHost.mSkipButton.GetComponent<csSkipButton>().LoadMap();
			Run(2f);
		}
		else if(word == "wait")
		{
			Run(words.Length > 1 ? float.Parse(words[1]) : 1f);
		}
		else
		{
			Console.WriteLine("  (nothing to do with that now)");
		}
	}

	static bool IsNumber(string _word)
	{
		foreach(char c in _word)
		{
			if(c < '0' || c > '9')
			{
				return false;
			}
		}
		return true;
	}

	// Runs the frames; a centre message plays to its end. Each centre text is printed as it shows.
	static void Run(float _seconds)
	{
		float time = 0f;
		while(time < _seconds || (mHost.mCenterMessage.gameObject.activeSelf && time < _seconds + 30f))
		{
			Host.Frame(Step);
			time += Step;
			string center = mHost.mCenterMessage.gameObject.activeSelf ? mHost.mCenterMessage.mMessageLabel.text : string.Empty;
			if(center != mLastCenter && center != string.Empty)
			{
				Console.WriteLine("  [centre] " + center);
			}
			mLastCenter = center;
		}
	}

	// Prints the open popups, then where the player is and what is kept when it changed.
	static void Show()
	{
		if(mHost.mMessagePopup.gameObject.activeSelf)
		{
			Console.WriteLine("  [message] " + mHost.mMessagePopup.mMessageLabel.text + "   (ok)");
		}
		if(mHost.mActionPopup.gameObject.activeSelf)
		{
			for(int i = 0; i < mHost.mActionPopup.mButtons.Count; i++)
			{
				csDefaultButtonListener button = mHost.mActionPopup.mButtons[i];
				if(button.gameObject.activeSelf)
				{
					Console.WriteLine("  [choice " + i + "] " + button.GetComponent<UILabel>().text);
				}
			}
		}
		if(mHost.mPasswordPopup.gameObject.activeSelf)
		{
			Console.WriteLine("  [password] " + "\"" + mHost.mPasswordPopup.mNumberLabel.text + "\"" + "   (" + mHost.mPasswordPopup.mDigits + " digits, or cancel)");
		}
		if(mHost.mCharacterPopup.gameObject.activeSelf)
		{
			Console.WriteLine("  [dialogue] " + mHost.mCharacterPopup.mLines[0].mFaceKey + ": " + mHost.mCharacterPopup.mMessageLabel.text + "   (ok)");
		}
		if(mHost.mTimerUI.gameObject.activeSelf)
		{
			Console.WriteLine("  [timer] " + mHost.mTimerUI.GetCurrentCount());
		}

		csCharacterController player = mHost.Player;
		string state = "  map " + mHost.mPlayController.mCurrentMapString + " at (" + player.mCurrentIndex.x + "," + player.mCurrentIndex.y + ") facing " + player.mCharacterDirection
			+ (mHost.mKeyPad.activeSelf && mHost.mPlayController.mEnableKeyPad && player.mIsEnable ? string.Empty : "  (keypad off)");
		if(state != mLastState)
		{
			Console.WriteLine(state);
		}
		mLastState = state;

		string saved = Saved();
		if(saved != mLastSaved)
		{
			Console.WriteLine(saved);
		}
		mLastSaved = saved;
	}

	// Items and story flags as the game saved them (read back from the progress file).
	static string Saved()
	{
		List<string> items = new List<string>();
		List<string> flags = new List<string>();
		if(File.Exists(PlayerPrefs.FilePath))
		{
			foreach(string line in File.ReadAllLines(PlayerPrefs.FilePath))
			{
				int eq = line.IndexOf('=');
				if(eq < 0)
				{
					continue;
				}
				string key = line.Substring(0, eq);
				string value = line.Substring(eq + 1);
				if(key.StartsWith("ITEM_COUNT_"))
				{
					items.Add(key.Substring("ITEM_COUNT_".Length) + " x" + value);
				}
				else if(value != string.Empty && !key.StartsWith("ITEM_DISABLE_") && !key.StartsWith("UserCurrentMap") && key != "CURRENT_PLAYER_SPEED")
				{
					flags.Add(key + "=" + value);
				}
			}
		}
		return "  items: " + (items.Count > 0 ? string.Join(", ", items) : "none") + "\n  flags: " + (flags.Count > 0 ? string.Join(", ", flags) : "none");
	}
}
