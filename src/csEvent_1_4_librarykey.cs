using UnityEngine;
using System.Collections.Generic;

/*
1_4 도서관 문 열쇠 이벤트
*/
public class csEvent_1_4_librarykey : csEventObjectBase
{
	/*
	 * 열쇠 오브젝트.
	 */
	public GameObject mLibraryKeyObject;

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
			string _mapKey = mInfoController.GetStringData("Map_1_4_Library_Key");
			string _key = mInfoController.GetStringData("BROKENVASE");
			// Requires the broken vase and no earlier pickup, so the key can be offered only once.
			if(_key == "Y" && _mapKey == string.Empty)
			{
				// 발견한 경위 설명 텍스트.
				mPlayController.ShowMessagePopup(LO.String("text_1_4_8"), this, "ASKLIBRARYKEY");
			}
		}
		else if(_tag == "ASKLIBRARYKEY")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_item_get"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "GET");
		}
		else if(_tag == "GET")
		{
			string _result = _info["RESULT"];
			
			if(_result == "0")
			{
				// The flag is set before the item is added, so a repeat ACTION skips the prompt
				// from here on.
				mInfoController.SetStringData("Map_1_4_Library_Key", "Y");
				// 아이템 획득.
				mInfoController.AddItemCount("item_1_4_library_key", "1");
				mInfoController.SetItemDiable("item_1_4_library_key");
				// The key object is hidden once it is taken.
				mLibraryKeyObject.SetActive(false);
			}
		}
	}
}
