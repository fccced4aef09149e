/*
 * Cabinet that shows a message on ACTION. Using the library key on it leads to a message and then
 * a two-choice popup. Choosing index 0 trades one library key for the cafe password key, marks the
 * library key used and sets Map_1_1_Password_Get.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_1_cabinet : csEventObjectBase {
	
	public override void CustomStart() {
		base.CustomStart();
	}
	
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		if(_tag == "ACTION") {
			mPlayController.ShowMessagePopup(LO.String("text_1_1_14"), null, string.Empty);
		}
		
		if(_tag == "ITEMUSE") {
			string useItem = _info["ITEM"];
			if(useItem == "item_1_4_library_key") {
				// Passing this object and the tag names the callback this object receives next,
				// here GETCAFEPASSWORDKEY.
				mPlayController.ShowMessagePopup(LO.String("text_1_1_39"), this, "GETCAFEPASSWORDKEY");
			}
		}
		
		if(_tag == "GETCAFEPASSWORDKEY") {
			List<string> choiceList = new List<string>();
			choiceList.Add(LO.SysString("sys_event_item_get"));
			choiceList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(choiceList, this, "GETITEM");
		}
		
		else if(_tag == "GETITEM") {
			// "0" is the first choice, the item-get entry. Any other answer leaves the inventory
			// unchanged.
			string result = _info["RESULT"];
			if(result == "0") {
				mInfoController.SubItemCount("item_1_4_library_key", "1"); // 양장본 book key 1개 빼기.		
				mInfoController.SetStringData("UsedKeyCheck_item_1_4_library_key", "Y");
				mInfoController.AddItemCount("item_1_1_cafe_password_key", "1");
				mInfoController.SetItemDiable("item_1_1_cafe_password_key");
				mInfoController.SetStringData("Map_1_1_Password_Get", "Y");
			}
		}
	}
}
