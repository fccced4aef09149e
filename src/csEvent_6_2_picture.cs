/*
 * Switches on the flag "Event_6_9_Clear_Queen_Light". Once it equals "Y", ACTION shows text_6_4_9
 * and stops there. Before that, ACTION opens a confirm-or-nothing choice, and confirming shows
 * text_6_4_2 centered. The "EVENT_NOTHING" and "EVENT_3" callbacks have no branch here.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_2_picture : csEventObjectBase {
	
	public override void CustomStart()
	{
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_1_31_frame");
			
			string t_pic_light = mInfoController.GetStringData(
			"Event_6_9_Clear_Queen_Light");
					
			// This checks for exactly "Y", while the fish tank and kill tank treat any non-empty
			// value as set.
			if(t_pic_light == "Y")
			{
				mPlayController.ShowMessagePopup(LO.String(
						"text_6_4_9"), this, "EVENT_NOTHING");
			}
			else
			{			
				mPlayController.ShowMessagePopup(LO.String(
						"text_6_4_1"), this, "EVENT_1");
			}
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
			string t_result = _info["RESULT"];
			
			if(t_result == "0")
			{			
				mPlayController.ShowCenterMessageSingle(LO.String(
						"text_6_4_2"), this, "EVENT_3", "1");	
			}
		}
	}
}
