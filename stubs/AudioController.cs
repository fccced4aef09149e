// Stand-in for ClockStone's AudioController: keeps the set of sounds playing now (a sound plays until stopped) and a record of every id played; nothing is heard.
using System.Collections.Generic;

public static class AudioController
{
	static HashSet<string> mPlaying = new HashSet<string>();
	static List<string> mPlayed = new List<string>();

	// Every audio id played, in order.
	public static IReadOnlyList<string> Played
	{
		get { return mPlayed; }
	}

	public static void Play(string _audioID)
	{
		mPlaying.Add(_audioID);
		mPlayed.Add(_audioID);
	}

	public static void Play(string _audioID, float _volume, float _delay = 0f, float _startTime = 0f)
	{
		Play(_audioID);
	}

	public static void Stop(string _audioID)
	{
		mPlaying.Remove(_audioID);
	}

	public static bool IsPlaying(string _audioID)
	{
		return mPlaying.Contains(_audioID);
	}

	internal static void Clear()
	{
		mPlaying.Clear();
		mPlayed.Clear();
	}
}
