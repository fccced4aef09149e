/*
 * Handles the frame in map 1_3, and every ACTION first plays the frame sound. The
 * CREATE_FISH_MONSTER flag then picks the path: "N" shows a single line. Any other value,
 * including empty, starts the ASKFRAME and READ chain that offers to read the text.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_3 액자 이벤트.
*/
public class csEvent_1_3_frame : csEventObjectBase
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
			string _key = mInfoController.GetStringData("CREATE_FISH_MONSTER");

			// 액자 소리.
			AudioController.Play("sound_1_31_frame");

			if(_key == "N")
			{
				mPlayController.ShowMessagePopup(LO.String("text_1_3_7"));
			}
			else
			{
				// 대화창.
				mPlayController.ShowMessagePopup(LO.String("text_1_3_2"), this, "ASKFRAME");
			}
		}
		else if(_tag == "ASKFRAME")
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
			
			// Only the first option, read, shows the text; the other ends silently.
			if(_result == "0")
			{
				mPlayController.ShowMessagePopup(LO.String("text_1_3_3"));
			}
		}
	}
}
