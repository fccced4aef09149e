/*
 * On ACTION, plays a sound and shows text_6_5_1 as one centered message, requesting an EVENT_1
 * callback that this class does not handle.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_5_fish : csEventObjectBase {
	
	public override void CustomStart()
	{
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_4_96_Mannequin");
			mPlayController.ShowCenterMessageSingle(LO.String(
					"text_6_5_1"), this, "EVENT_1", "1");
		}
	}
}
