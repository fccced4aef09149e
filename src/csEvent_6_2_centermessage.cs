/*
 * On ACTION, plays the frame sound and shows the inspector-set mMessage as a single centered
 * message. The EVENT_1 callback it requests is accepted but does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_2_centermessage : csEventObjectBase {
	
	public string mMessage = string.Empty;
	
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
			mPlayController.ShowCenterMessageSingle(LO.String(mMessage), this, "EVENT_1", "1");
		}
		else if(_tag == "EVENT_1")
		{
			
		}
	}
}
