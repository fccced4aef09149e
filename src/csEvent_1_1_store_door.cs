using UnityEngine;
using System.Collections.Generic;

/*
1_1
각 맵의 문 관련 이벤트 처리.
*/
public class csEvent_1_1_store_door : csEventObjectBase
{
	/*
	 * 문 오브젝트.
	 */
	public GameObject mStoreDoorObject;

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
			csItemHaveEvent _itemHave = base.gameObject.GetComponent<csItemHaveEvent>();
			// The locked door line is shown only while the tile's event type is EVENT.
			if(_itemHave.mEventType == "EVENT")
			{
				mPlayController.ShowMessagePopup(LO.String("text_1_1_16"));
			}
		}
	}
}
