using System.Collections.Generic;

/// <summary>
/// A receiver that keeps every tag and info it hears, for tests to read.
/// </summary>
public class Recorder : csEventReceiver
{
	public List<string> mTags = new List<string>();
	public List<Dictionary<string, string>> mInfos = new List<Dictionary<string, string>>();

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		mTags.Add(_tag);
		mInfos.Add(_info);
	}
}
