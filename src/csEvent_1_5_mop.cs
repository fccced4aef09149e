using UnityEngine;
using System.Collections.Generic;

/*
1_5 Mop 획득 이벤트.
시퀸스 완성을 위해 걸레를 획득해야 한다.
스테이지 1 끝에 획득할 수 있는 아이템 중 하나.
*/
public class csEvent_1_5_mop : csEventObjectBase
{
	/*
	 * 걸레 오브젝트.
	 */
	public GameObject mMopObject;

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
			// 걸레를 한 번만 획득할 수 있다.
			string _key = mInfoController.GetStringData("TILEMAP_1_5_MOP_GET");
			// An empty flag means the mop has not been taken; after pickup the prompt never shows
			// again.
			if(_key == string.Empty)
			{
				// 대화창.
				mPlayController.ShowMessagePopup(LO.String("text_1_5_5"), this, "ASKMOP");
			}
		}
		else if(_tag == "ASKMOP")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_item_get"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "GETMOP");
		}
		else if(_tag == "GETMOP")
		{
			string _result = _info["RESULT"];
			
			// Choosing do nothing leaves the flag empty so the mop can be offered again.
			if(_result == "0")
			{
				// 몹을 획득했다는 상태값 저장.

				// [근대사100]  TILEMAP_1_5_MOP_GET  state_mop_is_got 
				mInfoController.SetStringData("TILEMAP_1_5_MOP_GET", "Y");
				// The flag is saved before the object is hidden and the item added.
				mMopObject.SetActive(false);

				// 아이템 획득.

				// [근대사100]  걸레를 획득함.
				mInfoController.AddItemCount("item_1_5_mop_stick", "1");
				// The mop id must match what the red bell checks for in ITEMUSE.
				mInfoController.SetItemDiable("item_1_5_mop_stick");
			}
		}
	}
}
