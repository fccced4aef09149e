/*
 * Runs an inspect-then-confirm exchange for one of three bone objects. ACTION always plays the
 * same sound, then shows a description and stores a follow-up key chosen by mIndex_num. Ask_Check
 * offers two choices, and a RESULT of "0" in Check shows the follow-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_7_anything : csEventObjectBase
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
			AudioController.Play("sound_6_07_bone");
			if (this.mIndex_num == 0)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_13"), this, "Ask_Check");
				this.mTagMessage = "text_5_5_14";
			}
			else if (this.mIndex_num == 1)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_15"), this, "Ask_Check");
				this.mTagMessage = "text_5_5_16";
			}
			else if (this.mIndex_num == 2)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_17"), this, "Ask_Check");
				this.mTagMessage = "text_5_5_18";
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
				// Index 0 shows its follow-up as an ordinary popup with no listener. Indices 1 and
				// 2 use the centred single message with this listener.
				if (this.mIndex_num == 0)
				{
					this.mPlayController.ShowMessagePopup(LO.String(this.mTagMessage), null, string.Empty);
				}
				else
				{
					this.mPlayController.ShowCenterMessageSingle(LO.String(this.mTagMessage), this, string.Empty, "1");
				}
			}
		}
	}
}
