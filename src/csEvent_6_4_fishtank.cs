/*
 * On ACTION, plays a water sound and shows text_6_4_4 while "Event_6_9_Clear_Queen_Light" is
 * empty, or the inspector-set mState1Message once it holds any value. Both popups use the
 * unhandled "EVENT_NOTHING" tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_4_fishtank : csEventObjectBase {
	
	public string mState1Message = string.Empty;	
	
	public override void CustomStart()
	{
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_2_80_wa_1");
			
			string t_pic_light = mInfoController.GetStringData(
			"Event_6_9_Clear_Queen_Light");
					
			if(t_pic_light == string.Empty)
			{
				mPlayController.ShowMessagePopup(LO.String(
						"text_6_4_4"), this, "EVENT_NOTHING");
			}
			else
			{			
				mPlayController.ShowMessagePopup(LO.String(
						mState1Message), this, "EVENT_NOTHING");
			}
		}
	}
}
