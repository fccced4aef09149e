/*
 * Drives a frame event in map 1_2 through the same ACTION, ASKFRAME, READ callback chain. Here the
 * popup text and options are literal strings passed straight through, not localized lookups.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_2 액자 이벤트.
*/
public class csEvent_1_2_frame : csEventObjectBase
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
			// 대화창.
			mPlayController.ShowMessagePopup("message", this, "ASKFRAME");
		}
		else if(_tag == "ASKFRAME")
		{
			// 문구 읽어볼 것인지.
			List<string> _list = new List<string>();
			_list.Add("type1");
			_list.Add("type2");
			mPlayController.ShowActionPopup(_list, this, "READ");
		}
		else if(_tag == "READ")
		{
			string _result = _info["RESULT"];
			
			if(_result == "0")
			{
				// The key string is shown as given, without LO.String; choice "1" does nothing.
				mPlayController.ShowMessagePopup("text_1_3_3");
			}
			else if(_result == "1")
			{
			}
		}
	}
}
