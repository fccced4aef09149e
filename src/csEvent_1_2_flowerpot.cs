/*
 * Handles the flowerpot in map 1_2 through an ACTION, ASKVASE, READ chain: the first line calls
 * back to offer read or nothing, and READ shows the text only for the first choice.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_2 화분 이벤트.
*/
public class csEvent_1_2_flowerpot : csEventObjectBase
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
			mPlayController.ShowMessagePopup(LO.String("text_1_2_5"), this, "ASKVASE");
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
			
			// Index "0" is the read option, added first; choosing nothing ends the chain with no
			// message.
			if(_result == "0")
			{
				// 읽어 볼 것이라 응답한 경우.
				mPlayController.ShowMessagePopup(LO.String("text_1_2_6"));
			}
		}
	}
}
