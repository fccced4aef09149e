/*
 * Runs the castle store-key chain. ACTION, once CASTLE_BROKEN is "Y" and GET_StoreKey is still
 * empty, shows a message that calls back with ASKKEY. ASKKEY offers a two-choice popup that calls
 * back with GETITEM. Choosing index 0 makes this tile walkable, hides mStoreKey and adds the key
 * to inventory.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class csEvemt_1_6_castle : csEventObjectBase {
	
	public GameObject mStoreKey;
	
	public override void CustomStart() {
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		if(_tag == "ACTION") {
			string currentStatus = mInfoController.GetStringData("CASTLE_BROKEN");
			if(currentStatus == "Y") {
				string storeKeyStatus = mInfoController.GetStringData("GET_StoreKey");
				// GET_StoreKey stays empty until pickup. After pickup, ACTION no longer prompts.
				if(storeKeyStatus == string.Empty) {
					mPlayController.ShowMessagePopup(LO.String("text_1_6_26"), this, "ASKKEY");	
				}
			}
		}
		else if(_tag == "ASKKEY") {
			List<string> choiceList = new List<string>();
			choiceList.Add(LO.SysString("sys_event_item_get"));
			choiceList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(choiceList, this, "GETITEM");
		}
		else if(_tag == "GETITEM") {
			// RESULT is the chosen index as a string. "0" is the first entry added above, the
			// item-get choice. Any other answer changes nothing.
			string result = _info["RESULT"];
			if(result == "0") {
				csTileInfo tileInfo = this.gameObject.GetComponent<csTileInfo>();
				tileInfo.mEnableMove = true;
				mStoreKey.SetActive(false);

				// 키획득
				mInfoController.SetStringData("item_1_6_itemshop_inside_key", "Y");
				mInfoController.SetStringData("GET_StoreKey", "Y");
				mInfoController.AddItemCount("item_1_6_itemshop_inside_key", "1");
				mInfoController.SetItemDiable("item_1_6_itemshop_inside_key");
			}
		}
	}
}
