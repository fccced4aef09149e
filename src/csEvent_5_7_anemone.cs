/*
 * Guards a doll part behind a flower that turns deadly once the part is taken. ACTION describes
 * the flower, and AskCheck offers a closer look only while Get_Item_ArmsDoll_5_7 is empty. Check
 * leads to AskGet. A RESULT of "0" in Get saves the flags, adds item_5_5_doll_arms, swaps the
 * standing object for the bloodied one and appends to DollCount. It also starts a timer whose
 * CharDie callback kills the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_7_anemone : csEventObjectBase
{
	public GameObject mStandObject;

	public GameObject mBloodObject;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			AudioController.Play("sound_5_72_flower");
			this.mPlayController.ShowMessagePopup(LO.String("text_5_5_2"), this, "AskCheck");
		}
		else if (_tag == "AskCheck")
		{
			string getArmsDoll = this.mInfoController.GetStringData("Get_Item_ArmsDoll_5_7");
			// After the part is taken, the description still appears, but its callback goes no
			// further.
			if (getArmsDoll == string.Empty)
			{
				List<string> list = new List<string>();
				list.Add(LO.SysString("sys_event_confirmation"));
				list.Add(LO.SysString("sys_event_nothing"));
				this.mPlayController.ShowActionPopup(list, this, "Check");
			}
		}
		else if (_tag == "Check")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_4"), this, "AskGet");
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
				this.mInfoController.SetStringData("Map_5_7_Satrt_Ani", "Y");
				AudioController.Play("sound_5_95_sodacan_open_severalsample");
				this.mInfoController.SetStringData("Get_Item_ArmsDoll_5_7", "Y");
				this.mInfoController.AddItemCount("item_5_5_doll_arms", "1");
				this.mInfoController.SetItemDiable("item_5_5_doll_arms");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_5"), null, string.Empty);
				// The timer is given this listener and the tag CharDie, which the last branch
				// turns into CharacterDie("Default", 0.5f).
				this.mPlayController.ShowTimerResume(this, "CharDie");
				this.mStandObject.SetActive(false);
				this.mBloodObject.SetActive(true);
				string dollCount = this.mInfoController.GetStringData("DollCount");
				dollCount += "Y";
				this.mInfoController.SetStringData("DollCount", dollCount);
			}
		}
		else if (_tag == "CharDie")
		{
			this.mPlayController.mPlayerObject.GetComponent<csCharacterController>().CharacterDie("Default", 0.5f);
		}
	}
}
