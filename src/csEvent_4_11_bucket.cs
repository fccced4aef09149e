/*
 * Looking into the bucket kills the player. ACTION plays a sound and a message, EVENT_1 offers
 * confirm or nothing, choice "0" shows a second message, and that message's callback, EVENT_3,
 * calls CharacterDie. Choosing nothing ends the chain with no effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_11_bucket : csEventObjectBase {

	public csEvent_4_11_bucket()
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
			AudioController.Play("sound_1_31_barrel");
			this.mPlayController.ShowMessagePopup(LO.String("text_4_11_13"), this, "EVENT_1");
		}
		else if (_tag == "EVENT_1")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_confirmation"));
			aList.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(aList, this, "EVENT_2");
		}
		else if (_tag == "EVENT_2")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_4_11_14"), this, "EVENT_3");
			}
		}
		else if (_tag == "EVENT_3")
		{
			// The character controller is looked up on the player object each time this runs
			// rather than cached.
			csCharacterController charCon = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			charCon.CharacterDie("Default", 0.5f);	
		}
	}
}
