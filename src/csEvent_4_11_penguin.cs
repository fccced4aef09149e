/*
 * Shows one of two configured texts: mDefaultMessage while the saved string named by mState is
 * empty, and mNextMessage once it holds any value.
 */
using UnityEngine;
using System.Collections.Generic;


public class csEvent_4_11_penguin : csEventObjectBase {

	public string mDefaultMessage = string.Empty;
	public string mNextMessage = string.Empty;
	/// <summary>
	/// Key of the saved string that is checked; storing any value under it switches the text.
	/// </summary>
	public string mState = string.Empty;
	public csEvent_4_11_penguin()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
	}
	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		if (_tag == "ACTION")
		{
			
			string stateValue = mInfoController.GetStringData(mState);		
			
			if (stateValue == string.Empty)
			{
				mPlayController.ShowMessagePopup(LO.String(mDefaultMessage), this, "EVENT_1");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String(mNextMessage), this, "EVENT_1");
			}
		}
	}
}
