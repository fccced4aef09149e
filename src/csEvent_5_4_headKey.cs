/*
 * Lets the player pick up a key in the room once. ACTION asks only while Get_Item_HeadKey_5_4 is
 * empty, and AskGet offers get or nothing. A RESULT of "0" in GetItem hides the key object, saves
 * the flag and adds item_5_4_key_head.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_4_headKey : csEventObjectBase
{
	public GameObject mHeadKeyObject;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			string getHeadKey = this.mInfoController.GetStringData("Get_Item_HeadKey_5_4");
			if (getHeadKey == string.Empty)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_4_8"), this, "AskGet");
			}
		}
		else if (_tag == "AskGet")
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
				// Once the flag is saved, later ACTIONs show nothing.
				this.mHeadKeyObject.SetActive(false);
				this.mInfoController.SetStringData("Get_Item_HeadKey_5_4", "Y");
				this.mInfoController.AddItemCount("item_5_4_key_head", "1");
				this.mInfoController.SetItemDiable("item_5_4_key_head");
			}
		}
	}
}
