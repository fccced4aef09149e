/*
 * Describes a keyhole and accepts one item into it. ACTION leads through AskCheck and Check to a
 * centred text when RESULT is "0". Separately, ITEMUSE with item_5_2_whale_eye_key consumes one
 * key, saves three flags and shows a closing message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_3_keyhole : csEventObjectBase
{
	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			this.mPlayController.ShowMessagePopup(LO.String("text_5_3_1"), this, "AskCheck");
		}
		else if (_tag == "AskCheck")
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
				this.mPlayController.ShowCenterMessageSingle(LO.String("text_5_3_2"), this, string.Empty, "1");
			}
		}
		// This is a separate if rather than an else-if, so ITEMUSE is tested after the chain
		// above. Since the tags differ, at most one branch acts on a given call.
		if (_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if (item == "item_5_2_whale_eye_key")
			{
				AudioController.Play("sound_3_106_Button_Push");
				this.mInfoController.SubItemCount("item_5_2_whale_eye_key", "1");
				this.mInfoController.SetStringData("Used_Item_Key_head_tail", "Y");
				// The eye key's obtained and used flags are set together with
				// Used_Item_Key_head_tail in one step.
				this.mInfoController.SetStringData("Get_Item_EyeKey", "Y");
				this.mInfoController.SetStringData("Used_Item_EyeKey", "Y");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_3_5"), this, string.Empty);
			}
		}
	}
}
