/*
 * Lets the player pick up the children's book in map 1_6 once STAGE_ONE_COMPLETION_DOOR_LOCK is
 * "Y". ACTION asks, and ASK_Book offers take or nothing. On the first choice, GET_Book hides the
 * desk object, sets GETBOOK_1_6 and adds the book item, so later ACTIONs stay silent.
 */
using UnityEngine;
using System.Collections.Generic;

/*
1_6 책 획득 이벤트.
*/
public class csEvent_1_6_bookGet : csEventObjectBase
{
	/*
	 * 책상 오브젝트.
	 */
	public GameObject mBookDeskObject;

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
			string _endKey = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
			string _getKey = mInfoController.GetStringData("GETBOOK_1_6");
			// Both flags are read fresh on each ACTION; the book is offered only while the door
			// flag is "Y" and no book has been taken.
			if(_endKey == "Y" && _getKey == string.Empty)
			{
				// 책을 획득하지 않은 경우 섹스톤을 어떻게 획득합니까 대사.
				string _key = mInfoController.GetStringData("GETBOOK_1_6");
				if(_key == string.Empty)
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_6_25"), this, "ASK_Book");
				}
			}
		}
		else if(_tag == "ASK_Book")
		{
			// 선택지 물어보기.
			List<string> _list = new List<string>();
			_list.Add(LO.SysString("sys_event_item_get"));
			_list.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(_list, this, "GET_Book");
		}
		else if(_tag == "GET_Book")
		{
			string _result = _info["RESULT"];
			
			// Choosing nothing sets no flag, so the next ACTION offers the book again.
			if(_result == "0")
			{
				// 얻어온 책 아이템 상태 저장.
				mBookDeskObject.SetActive(false);
				// This flag is what stops the ACTION branch from offering the book a second time.
				mInfoController.SetStringData("GETBOOK_1_6", "Y");

				// 아이템 획득.
				mInfoController.AddItemCount("item_1_6_childrens_book", "1");
				mInfoController.SetItemDiable("item_1_6_childrens_book");
			}
		}
	}
}
