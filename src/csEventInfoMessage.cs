using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tile that only shows a message (and plays a sound) when the player acts on it. The fields are
/// read on use, as maps rewrite them.
/// </summary>
public class csEventInfoMessage : csEventObjectBase {
	public string mMessage = string.Empty;
	public string mSoundString = string.Empty;

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			if(mSoundString != string.Empty)
			{
				AudioController.Play(mSoundString);
			}
			mPlayController.ShowMessagePopup(LO.String(mMessage), null, string.Empty);
		}
	}
}
