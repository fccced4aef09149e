/*
 * Handles the vase in map 1_4 with the ACTION, ASKVASE, READ chain. The first popup's callback
 * opens a read-or-nothing choice, and reading shows the text as a center message rather than a
 * popup.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_4 항아리 이벤트.
*/
public class csEvent_1_4_vase : csEventObjectBase
{
	// init.
	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			// 대화창.
			mPlayController.ShowMessagePopup(LO.String("text_1_4_1"), this, "ASKVASE");
		}
		else if(_tag == "ASKVASE")
		{
			// 문구 읽어볼 것인지.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_read"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "READ");
		}
		else if(_tag == "READ")
		{
			string _result = _info["RESULT"];
			
			// Index "0" is the read option; any other result ends without a message.
			if(_result == "0")
			{
				// 읽어 볼 것이라 응답한 경우.
				mPlayController.ShowCenterMessageSingle(LO.String("text_1_4_2"));
			}
		}
	}
}
