/*
 * Runs an inspect-then-confirm exchange for one of four objects. ACTION shows the same description
 * for every index and plays a sound only for indices 0 and 1. It stores a follow-up key chosen by
 * mIndex_num. Ask_Check offers two choices, and a RESULT of "0" in Check shows the stored text
 * centred.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_9_anything : csEventObjectBase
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
			if (this.mIndex_num == 0)
			{
				AudioController.Play("sound_6_07_bone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_6_3";
			}
			else if (this.mIndex_num == 1)
			{
				AudioController.Play("sound_3_122_stone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_6_4";
			}
			else if (this.mIndex_num == 2)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_6_5";
			}
			else if (this.mIndex_num == 3)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_6_6";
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
			// Any RESULT other than "0" ends the exchange without a further popup. _info must hold
			// RESULT, because indexing a missing key throws KeyNotFoundException.
			if (result == "0")
			{
				this.mPlayController.ShowCenterMessageSingle(LO.String(this.mTagMessage), this, string.Empty, "1");
			}
		}
	}
}
