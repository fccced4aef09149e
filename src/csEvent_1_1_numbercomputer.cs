/*
 * Event object whose ACTION does nothing. EVENT_1 shows the two-choice popup that calls back with
 * EVENT_2. Neither an EVENT_2 result nor EVENT_NOTHING changes any state.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_1_numbercomputer : csEventObjectBase {
	
	/// <summary>
	/// This override does not call base.CustomStart.
	/// </summary>
	public override void CustomStart() {
	}
	
	void Update() {
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);

		if(_tag == "ACTION") {
		}
		
		else if(_tag == "EVENT_1") {
			List<string> choiceList = new List<string>();
			choiceList.Add(LO.SysString("sys_event_item_get"));
			choiceList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(choiceList, this, "EVENT_2");		
		}
		
		else if(_tag == "EVENT_2") {
			string result = _info["RESULT"];
			if(result == "0") {
			}
		}
		
		else if(_tag == "EVENT_NOTHING") {
			
		}
	}
}
