/*
 * Gives the cleaning tool case key in map 1_6 once USEDITEMPENGUINCOOKIE is "Y" and GETCLEANKEY is
 * still empty. ACTION shows a line, and GETCLEANKEYPOPUP offers take or nothing. On the first
 * choice, CleanKeyGet sets GETCLEANKEY, adds one key item and hides the key object.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_6 정리용구함 키 이벤트
*/
public class csEvent_1_6_cleanKey : csEventObjectBase
{
	/*
	 * 열쇠 오브젝트.
	 */
	public GameObject mCleanKeyObject;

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
			string _penguinSandKey = mInfoController.GetStringData("USEDITEMPENGUINCOOKIE");

			if(_penguinSandKey == "Y")
			{
				// 1-6 성게 아이템을 사용한 상태라면.
				string _key = mInfoController.GetStringData("GETCLEANKEY");
				// GETCLEANKEY, set on pickup, makes later ACTIONs silent, so the key is given only
				// once.
				if(_key == string.Empty)
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_6_23"), this, "GETCLEANKEYPOPUP");
				}
			}
		}
		else if(_tag == "GETCLEANKEYPOPUP")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_item_get"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "CleanKeyGet");
		}
		else if(_tag == "CleanKeyGet")
		{
			string _result = _info["RESULT"];
			// Only "0", the take option, gives the key; choosing nothing leaves the flag empty, so
			// the offer repeats on the next ACTION.
			if(_result == "0")
			{
				// 아이템 획득.
				mInfoController.SetStringData("GETCLEANKEY", "Y");
				mInfoController.AddItemCount("item_1_6_cleaning_tool_case_key", "1");
				mInfoController.SetItemDiable("item_1_6_cleaning_tool_case_key");
				mCleanKeyObject.SetActive(false);
			}
		}
	}
}
