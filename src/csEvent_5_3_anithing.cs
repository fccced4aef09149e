/*
 * Runs an inspect-then-confirm exchange for one of two plant objects. ACTION always plays the same
 * sound, then uses mIndex_num 0 or 1 to pick a description and store a follow-up key. Ask_Check
 * offers the two choices, and a RESULT of "0" in Check shows the stored follow-up centred.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_3_anithing : csEventObjectBase
{
	public int mIndex_num = -1;

	private string mTagMessage = string.Empty;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			// The sound plays on every ACTION, even when mIndex_num matches neither branch and no
			// popup follows.
			AudioController.Play("sound_5_80_water_plant");
			if (this.mIndex_num == 0)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_3_3"), this, "Ask_Check");
				this.mTagMessage = "text_5_3_4";
			}
			else if (this.mIndex_num == 1)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_3_8"), this, "Ask_Check");
				this.mTagMessage = "text_5_3_9";
			}
		}
		else if (_tag == "Ask_Check")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_confirmation"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "Check");
		}
		else if (_tag == "Check")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mPlayController.ShowCenterMessageSingle(LO.String(this.mTagMessage), this, string.Empty, "1");
			}
		}
	}
}
