/*
 * Lets the player read a frame. ACTION plays a sound and shows a description whose AskRead
 * callback offers read or nothing. A RESULT of "0" in the Read callback shows the frame's text in
 * a popup with no listener, which ends the exchange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_2_frame : csEventObjectBase
{
	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			AudioController.Play("sound_1_31_frame");
			this.mPlayController.ShowMessagePopup(LO.String("text_5_2_3"), this, "AskRead");
		}
		else if (_tag == "AskRead")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_read"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "Read");
		}
		else if (_tag == "Read")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_4"), null, string.Empty);
			}
		}
	}
}
