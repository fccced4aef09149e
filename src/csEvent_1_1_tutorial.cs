/*
 * Handles the tutorial character in map 1_1 as a chain of listener callbacks. ACTION shows a line
 * whose popup calls back with ASKTUTO. ASKTUTO opens a three-option choice that calls back with
 * ASK, and the chosen index picks one of three messages.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_1 튜토리얼 캐릭터 이벤트.
*/
public class csEvent_1_1_tutorial : csEventObjectBase
{
	// init.
	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	void Update()
	{
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			// 선택 옵션에 대한 대사.
			mPlayController.ShowMessagePopup(LO.String("text_1_1_19"), this, "ASKTUTO");
		}
		else if(_tag == "ASKTUTO")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_aquarium"));
			_list.Add(LO.SysString("sys_event_tutorial"));
			_list.Add(LO.SysString("sys_event_item_use"));
			mPlayController.ShowActionPopup(_list, this, "ASK");
		}
		else if(_tag == "ASK")
		{
			// RESULT holds the chosen index as a string, in the order the options were added: "0"
			// is aquarium, "1" is controls and "2" is item help; any other value shows nothing.
			string _result = _info["RESULT"];
			
			if(_result == "0")
			{
				// 수족관.
				mPlayController.ShowMessagePopup(LO.String("text_1_1_20"));
			}
			else if(_result == "1")
			{
				// 조작방법.
				mPlayController.ShowMessagePopup(LO.String("text_1_1_21"));
			}
			else if(_result == "2")
			{
				// 아이템 설명.
				mPlayController.ShowMessagePopup(LO.String("text_1_1_22"));
			}
		}
	}
}
