/*
 * Runs a three-step popup chain for a button. The message popup calls back with ButtonSelect, the
 * two-choice action popup calls back with DOWN, and only choice "0" shows a second message. This
 * code stores nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_8_button : csEventObjectBase {

	public csEvent_3_8_button()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "ACTION")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_2_8"), this, "ButtonSelect");
		}
		
		else if (_tag == "ButtonSelect")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_push"));
			aList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(aList, this, "DOWN");
		}
		
		
		else if (_tag == "DOWN")
		{
			// RESULT holds the picked index as a string, so "0" is the first entry added to the
			// list above.
			string result = _info["RESULT"];
			if (result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_1_7"));
			}
		}
	}
}
