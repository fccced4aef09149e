/*
 * Runs an inspect-then-confirm exchange for one of three objects. ACTION plays a sound picked by
 * mIndex_num, shows the same description for all three indices and stores a distinct follow-up
 * key. Ask_Check offers the two choices, and Check shows the stored text centred when RESULT is
 * "0".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_6_anything : csEventObjectBase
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
				// Indices 0 and 1 differ only in this follow-up key; their sound and description
				// are the same.
				this.mTagMessage = "text_5_8_4";
			}
			else if (this.mIndex_num == 1)
			{
				AudioController.Play("sound_6_07_bone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_8_2";
			}
			else if (this.mIndex_num == 2)
			{
				AudioController.Play("sound_3_122_stone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_8_3";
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
