/*
 * Locked basement door. ACTION plays the lock sound and message until USEDITEMB1KEY is set. Once
 * FootMonsterDie is "Y", using the B1 key consumes one and marks it used, and GOB1 then switches
 * each listed csItemHaveEvent to an unlocked door and triggers the open animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_1_b1Enter : csEventObjectBase {
	public GameObject mB1_EnterObject; // 열쇠 문
	public List<GameObject> mB1_EnterEvent_list;

	/// <summary>
	/// Unlike the other events here, this override does not call base.CustomStart.
	/// </summary>
	public override void CustomStart() {
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		if(_tag == "ACTION") {
			string usedItem = mInfoController.GetStringData("USEDITEMB1KEY");
			if(usedItem == string.Empty) {
				AudioController.Play("sound_0_18_door_lock");
				mPlayController.ShowMessagePopup(LO.String("text_1_1_16"), null, string.Empty);
			}
		}
		
		if(_tag == "ITEMUSE") {
			string footMonsterDie = mInfoController.GetStringData("FootMonsterDie");
			if(footMonsterDie == "Y") {
				string useItem = _info["ITEM"];
				if(useItem == "item_1_8_B1_key") {
					mInfoController.SubItemCount(useItem, "1"); // key 1개 빼기.
					mInfoController.SetStringData("UsedKeyCheck_"+useItem, "Y");
				}
				
				// This reads the stored used flag, not the item just used. Once the flag is "Y",
				// any later ITEMUSE here runs GOB1 again.
				if(IsCurrentItemUsed()) {
					mInfoController.SetStringData("USEDITEMB1KEY", "Y");
					Listener("GOB1", null);
				}
			}
		}

		if(_tag == "GOB1")
		{
			// Every object in mB1_EnterEvent_list must carry a csItemHaveEvent component.
			for(int i = 0;i < mB1_EnterEvent_list.Count;i++) {
				csItemHaveEvent itemEvent = mB1_EnterEvent_list[i].GetComponent<csItemHaveEvent>();
				itemEvent.mEventType = "DOOR";
				itemEvent.mEventState = "UNLOCK";
			}
			
			AudioController.Play("sound_1_48_gate");
			Animator doorAnimation = mB1_EnterObject.GetComponent<Animator>();
			doorAnimation.SetTrigger("open");

		}
	}
	
	private bool IsCurrentItemUsed() {
		string usedCheckValue = mInfoController.GetStringData("UsedKeyCheck_item_1_8_B1_key");
		if(usedCheckValue == "Y") {
			return true;
		}
		return false;
	}
}
