/*
 * Cafe door opened by a code. Using the cafe password key sets USEDITEMCAFEKEY and opens a
 * password popup that calls back with PasswordCheck. A matching entry plays the lock sounds,
 * consumes the key, turns this object's csItemHaveEvent into an unlocked door and records
 * LOCK_CafeDoor_UNLOCK.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_1_cafe_door : csEventObjectBase {
	public GameObject mCafeDoorObject;
	
	public override void CustomStart() {
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		
		if(_tag == "ITEMUSE") {
			string useItem = _info["ITEM"];
			if(useItem == "item_1_1_cafe_password_key") {
				mInfoController.SetStringData("USEDITEMCAFEKEY", "Y"); // 열쇠 사용.
				mPlayController.ShowPasswordPopup(3, this, "PasswordCheck");
			}
		}
		
		if(_tag == "PasswordCheck") {
			string userInput = _info["RESULT"];
			string password = "305";
			// A wrong entry does nothing further. The key stays in inventory, so the player can
			// use it again and retry.
			if(userInput.Equals(password)) {
				AudioController.Play("sound_0_17_door_lock_open");
				AudioController.Play("sound_1_09_security_door", 100f, 0.2f, 0f);
				
				mInfoController.SubItemCount("item_1_1_cafe_password_key", "1"); // key 1개 빼기.
				mInfoController.SetStringData("UsedKeyCheck_item_1_1_cafe_password_key", "Y");
				
				// The csItemHaveEvent component must be on this same GameObject.
				csItemHaveEvent itemEvent = this.gameObject.GetComponent<csItemHaveEvent>();
				itemEvent.mEventType = "DOOR";
				itemEvent.mEventState = "UNLOCK";
				mInfoController.SetStringData("LOCK_CafeDoor_UNLOCK", "Y");
			}
		}
	}
	
	private bool IsCurrentItemUsed() {
		string usedCheckValue = mInfoController.GetStringData("UsedKeyCheck_item_1_1_cafe_password_key");
		if(usedCheckValue == "Y") {
			return true;
		}
		return false;
	}
}
