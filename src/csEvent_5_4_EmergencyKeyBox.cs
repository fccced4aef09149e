/*
 * Runs a box that a hammer breaks open to reveal a key. ACTION only describes the box, choosing
 * the text by whether GetEmergencyKey_5_4 is set. Using item_5_2_claw_hammer shows the broken
 * object and the key object, then starts a chain of popups: EmergencyMsg, then UsedItem, then
 * GetItem. Only a RESULT of "0" at GetItem consumes the hammer, saves its used flags and the key
 * flag, adds the key item and hides the key object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_4_EmergencyKeyBox : csEventObjectBase
{
	public GameObject mBrokenObject;

	public GameObject mEmergencyKeyObject;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			AudioController.Play("sound_5_92_opening_a_small_metal_box_with_keys");
			string getEmergencyKey = this.mInfoController.GetStringData("GetEmergencyKey_5_4");
			if (getEmergencyKey == string.Empty)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_4_4"), null, string.Empty);
			}
			else
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_4_5"), null, string.Empty);
			}
		}
		// This separate if tests ITEMUSE on its own, independent of ACTION; the else-if chain
		// after it handles the popup callbacks.
		if (_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if (item == "item_5_2_claw_hammer")
			{
				AudioController.Play("sound_8_23_watch_drop");
				// The hammer is not consumed yet. Declining at GetItem leaves it in the inventory
				// while the broken box and the key object stay visible.
				this.mBrokenObject.SetActive(true);
				this.mEmergencyKeyObject.SetActive(true);
				this.mPlayController.ShowMessagePopup(LO.String("text_5_4_1"), this, "EmergencyMsg");
			}
		}
		else if (_tag == "EmergencyMsg")
		{
			this.mPlayController.ShowMessagePopup(LO.String("text_5_4_2"), this, "UsedItem");
		}
		else if (_tag == "UsedItem")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_item_get"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "GetItem");
		}
		else if (_tag == "GetItem")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mInfoController.SubItemCount("item_5_2_claw_hammer", "1");
				this.mInfoController.SetStringData("UsedKeyCheck_item_5_2_claw_hammer", "Y");
				this.mInfoController.SetStringData("Used_Item_Hammer", "Y");
				this.mInfoController.SetStringData("GetEmergencyKey_5_4", "Y");
				this.mInfoController.AddItemCount("item_5_4_emergency_box_key", "1");
				this.mInfoController.SetItemDiable("item_5_4_emergency_box_key");
				this.mEmergencyKeyObject.SetActive(false);
			}
		}
	}
}
