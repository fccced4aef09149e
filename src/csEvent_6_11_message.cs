/*
 * Shows a two-stage message from inspector-set texts. ACTION plays a sound and shows
 * mFirstMessage, EVENT_1 offers confirm or nothing, and EVENT_2 shows mResultMessage centered. The
 * "EVENT_3" callback from that last popup has no branch here.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_11_message : csEventObjectBase {
	
	/// <summary>
	/// Passed through LO.String, like the literal text keys used elsewhere.
	/// </summary>
	public string mFirstMessage = string.Empty;
	public string mResultMessage = string.Empty;
	
	public override void CustomStart()
	{
		base.CustomStart();		
	}
	
	public override void Listener(string _tag, Dictionary <string, string> _info)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_3_36_bee_carcasses");
			mPlayController.ShowMessagePopup(LO.String(mFirstMessage), this, "EVENT_1");
		}
		else if(_tag == "EVENT_1")
		{
			List<string> t_list = new List<string>();
			t_list.Add(LO.SysString("sys_event_confirmation"));
			t_list.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(t_list, this, "EVENT_2");			
		}
		else if(_tag == "EVENT_2")
		{		
			string result = _info["RESULT"];
			// Only the first popup choice shows the result message.
			if(result == "0")
			{
				mPlayController.ShowCenterMessageSingle(LO.String(mResultMessage), this, "EVENT_3", "1");
			}
		}
	}
}
