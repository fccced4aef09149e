/*
 * Lets the player take a doll part once. ACTION asks only while Get_Item_HeadDoll_5_6 is empty,
 * and AskGet offers get or nothing. Get hides the head object, saves the flag, adds
 * item_5_8_doll_head and appends a "Y" to DollCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_6_headDoll : csEventObjectBase
{
	public GameObject mHeadObject;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			string getHeadDoll = this.mInfoController.GetStringData("Get_Item_HeadDoll_5_6");
			if (getHeadDoll == string.Empty)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_8_1"), this, "AskGet");
			}
		}
		else if (_tag == "AskGet")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_item_get"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "Get");
		}
		else if (_tag == "Get")
		{
			string result;
			// A null _info or a missing RESULT also counts as taking the item; only an explicit
			// RESULT other than "0" declines.
			if (_info == null || !_info.TryGetValue("RESULT", out result) || result == "0")
			{
				this.mHeadObject.SetActive(false);
				this.mInfoController.SetStringData("Get_Item_HeadDoll_5_6", "Y");
				this.mInfoController.AddItemCount("item_5_8_doll_head", "1");
				this.mInfoController.SetItemDiable("item_5_8_doll_head");
				string dollCount = this.mInfoController.GetStringData("DollCount");
				// DollCount is a string that grows by one "Y" for each part taken, so an empty
				// value becomes "Y" and a later part makes it "YY".
				dollCount += "Y";
				this.mInfoController.SetStringData("DollCount", dollCount);
			}
		}
	}
}
