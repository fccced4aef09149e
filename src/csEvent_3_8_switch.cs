/*
 * Toggles the saved Map_3_River_Switch flag between empty and "Y" through a popup chain. ACTION
 * shows a message that depends on the current state, AskPush offers push or nothing, and
 * SwitchPush flips the flag and plays sounds when the first choice is taken. Any other stored
 * value makes ACTION show nothing, so the chain never starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_8_switch : csEventObjectBase {

	public csEvent_3_8_switch()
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
			// Empty and "Y" both lead to the same AskPush question, each with its own text.
			string getSwitch = mInfoController.GetStringData("Map_3_River_Switch");
			if (getSwitch == string.Empty)
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_8_2"), this, "AskPush");
			}
			else if (getSwitch == "Y")
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_8_7"), this, "AskPush");
			}
		}
		else if (_tag == "AskPush")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_push"));
			aList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(aList, this, "SwitchPush");
		}
		else if (_tag == "SwitchPush")
		{
			string result = _info["RESULT"];
			if(result == "0")
			{
				//Button Push 
				AudioController.Play("sound_3_105_Button_Push");
				// The flag is read again here; any value other than empty, including "Y", is reset
				// to empty, so repeated pushes alternate empty, Y, empty.
				string getSwitch = mInfoController.GetStringData("Map_3_River_Switch");
				if(getSwitch == string.Empty)
					mInfoController.SetStringData("Map_3_River_Switch", "Y");
				else
					mInfoController.SetStringData("Map_3_River_Switch", string.Empty);
				AudioController.Play("sound_3_130_drain", 100, 0.5f);
				AudioController.Play("sound_3_95_bee_scream", 100, 0.5f);
			}
		}
	}
}
