using UnityEngine;
using System.Collections.Generic;

/*
1_4 열쇠 이벤트.
스테이지 1 완료 후 세이브 윈도우키 획득.
*/
public class csEvent_1_4_key : csEventObjectBase
{
	/*
	 * 키 오브젝트.
	 */
	public GameObject mKeyObject;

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
			// 1-4 완료하고 열쇠 획득할 수 있다.
			string _key = mInfoController.GetStringData("BROKENVASE");
			// The prompt appears only after BROKENVASE is "Y".
			if(_key == "Y")
			{
				// 발견한 경위 설명 텍스트.
				mPlayController.ShowMessagePopup(LO.String("text_1_4_8"), this, "ASKKEY");
			}
		}
		else if(_tag == "ASKKEY")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_item_get"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "GET_Key");
		}
		else if(_tag == "GET_Key")
		{
			string _result = _info["RESULT"];
			
			if(_result == "0")
			{
				// 아이템 획득.
				mKeyObject.SetActive(false);

				// GETKEY_1_4 records the pickup so it persists with the other progress flags.
				mInfoController.SetStringData("GETKEY_1_4", "Y");

				// [근대사100]  item_1_4_key  획득함 
				mInfoController.AddItemCount("item_1_4_library_key", "1");
				mInfoController.SetItemDiable("item_1_4_library_key");
			}
		}
	}
}
