/*
 * Offers an item held by a fish, but only once the saved flag Map5_1_Password_Sucess is "Y" and
 * while Get_Item_Spring_5_3 is still empty; otherwise ACTION shows nothing. Accepting with RESULT
 * "0" saves the flag, adds item_5_3_spring and fires the fish animator's default trigger.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_3_spitKey : csEventObjectBase
{
	public Animator mFishAnim;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			string passwordSuccess = this.mInfoController.GetStringData("Map5_1_Password_Sucess");
			if (passwordSuccess == "Y")
			{
				string getSpring = this.mInfoController.GetStringData("Get_Item_Spring_5_3");
				if (getSpring == string.Empty)
				{
					this.mPlayController.ShowMessagePopup(LO.String("text_5_3_7"), this, "AskGet");
				}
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
			string result = _info["RESULT"];
			if (result == "0")
			{
				// With this flag set, later ACTIONs no longer offer the item.
				this.mInfoController.SetStringData("Get_Item_Spring_5_3", "Y");
				this.mInfoController.AddItemCount("item_5_3_spring", "1");
				this.mInfoController.SetItemDiable("item_5_3_spring");
				this.mFishAnim.SetTrigger("default");
			}
		}
	}
}
