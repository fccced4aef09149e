/*
 * Shows text_4_1_1, then a confirm-or-nothing popup; choice "0" shows text_4_1_2 as a centered
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_1_message_1 : csEventObjectBase {

	public csEvent_4_1_message_1()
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
			this.mPlayController.ShowMessagePopup(LO.String("text_4_1_1"), this, "EVENT_1");
		}
		else if(_tag == "EVENT_1")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_confirmation"));
			aList.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(aList, this, "EVENT_2");
		}
		else if(_tag == "EVENT_2")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				// Passes this object with an empty callback tag and "1", so no later step is
				// handled here.
				this.mPlayController.ShowCenterMessageSingle(LO.String("text_4_1_2"), this, string.Empty, "1");
			}
		}
	}
}
