/*
 * Shows one of two skull texts chosen by mNumber. ACTION plays a bone sound and a message,
 * AskSkull offers confirm or nothing, and ReadSkull acts only on choice "0".
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_9_skull : csEventObjectBase
{
	/// <summary>
	/// Selects the text shown on reading: 0 and 1 each map to one string, while the default -1 or
	/// any other value shows nothing, so each placed skull needs its own number.
	/// </summary>
	public int mNumber = -1;

	public csEvent_3_9_skull()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			AudioController.Play("sound_6_07_bone");

			mPlayController.ShowMessagePopup(LO.String("text_3_9_2"), this, "AskSkull");
		}
			
			
		else if (_tag == "AskSkull")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_confirmation"));
			aList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(aList, this, "ReadSkull");
		}
		
		else if (_tag == "ReadSkull")
		{
			string result = _info["RESULT"];
			// Only the first choice reads the skull.
			if(result == "0")
			{
				if(mNumber == 0)
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_9_3"));
				}
				else if(mNumber == 1)
				{
					mPlayController.ShowCenterMessageSingle(LO.String("text_3_9_4"));
				}
			}
		}

	}
}
