/*
 * Runs an inspect-then-confirm exchange for an object that can be one of three variants. On ACTION
 * it uses mIndex_num to pick a sound and a description, and stores the key of a follow-up text in
 * mTagMessage. The description popup calls back with Ask_Check, which offers a two-choice action
 * popup. Its Check callback shows the stored follow-up, centred, only when RESULT is "0".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_2_anything : csEventObjectBase
{
	/// <summary>
	/// Selects the sound, description and follow-up text. The default -1, or any value outside 0 to
	/// 2, makes ACTION do nothing.
	/// </summary>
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
				AudioController.Play("sound_5_89_wood_hit");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_7"), this, "Ask_Check");
				this.mTagMessage = "text_5_2_8";
			}
			else if (this.mIndex_num == 1)
			{
				AudioController.Play("sound_5_90_wood_block_hit");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_12"), this, "Ask_Check");
				this.mTagMessage = "text_5_2_13";
			}
			else if (this.mIndex_num == 2)
			{
				AudioController.Play("sound_5_90_wood_block_hit");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_14"), this, "Ask_Check");
				this.mTagMessage = "text_5_2_15";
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
