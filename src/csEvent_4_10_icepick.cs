/*
 * Gives the ice pick item. While ItemEnableGetState reports it available, ACTION leads through a
 * take-or-nothing popup, and choice "0" adds one pick and disables the item. RefreshState runs at
 * start and after every tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_10_icepick : csEventObjectBase {

	public GameObject mPickObject;
	public csEvent_4_10_icepick()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
		RefreshState();
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);
		
		if (_tag == "ACTION")
		{
			bool enableFlag = this.mInfoController.ItemEnableGetState("item_4_10_ice_pick");
			// Once the item is disabled, ACTION shows nothing, so the pick can be taken only once.
			if (enableFlag == true)
			{
				mPlayController.ShowMessagePopup(LO.String("text_4_10_4"), this, "EVENT_1");
			}
		}
		else if (_tag == "EVENT_1")
		{	
			//채집 가능
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_item_get"));
			aList.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(aList, this, "EVENT_2");
		}
		else if (_tag == "EVENT_2")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mInfoController.AddItemCount("item_4_10_ice_pick", "1");
				this.mInfoController.SetItemDiable("item_4_10_ice_pick");
			}
		}
		
		RefreshState();
	}
	
	public void RefreshState()
	{
		bool enableFlag = this.mInfoController.ItemEnableGetState("item_4_10_ice_pick");
		mPickObject.SetActive(enableFlag);
		
		// The tile blocks movement while the pick lies there and opens once it is gone; this
		// object must carry a csTileInfo component.
		csTileInfo aTileInfo = this.gameObject.GetComponent<csTileInfo>();
		aTileInfo.mEnableMove = !enableFlag;
	}
}
