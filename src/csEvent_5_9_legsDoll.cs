/*
 * Runs a three-step pickup dialogue for the doll's legs on map 5_9. ACTION shows a message, its
 * "AskGet" callback offers a confirm-or-nothing choice, and "Get" acts on the first choice. The
 * flag "Get_Item_LegsDoll_5_9" gates the first step, so once it is set, ACTION does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_9_legsDoll : csEventObjectBase
{
	public GameObject mLegsDoll;
	
	public override void CustomStart()
	{
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		if(_tag == "ACTION")
		{
			string legsDoll = mInfoController.GetStringData("Get_Item_LegsDoll_5_9");
			
			if(legsDoll == string.Empty)
			{
				AudioController.Play("sound_1_38_doll");
				mPlayController.ShowMessagePopup(LO.String(
						"text_5_6_1"), this, "AskGet");
			}
		}
		else if(_tag == "AskGet")
		{	
			List<string> t_list = new List<string>();
			t_list.Add(LO.SysString("sys_event_confirmation"));
			t_list.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(t_list, this, "Get");
		}
		else if(_tag == "Get")
		{
			// RESULT holds the chosen option's index as a string, so "0" is the confirmation entry
			// added first in "AskGet".
			string t_result = _info["RESULT"];
		
			if(t_result == "0")
			{				
				mLegsDoll.SetActive(false);
				
				// Setting this flag stops later ACTION prompts here and also makes
				// csEvent_crabMove fix the crab speed at 3.0 on its next pause.
				mInfoController.SetStringData("Get_Item_LegsDoll_5_9", "Y");				
				mInfoController.AddItemCount("item_5_6_doll_legs", "1");
				mInfoController.SetItemDiable("item_5_6_doll_legs");
				
				// Each collected doll appends one "Y", so an empty value becomes "Y" and then
				// "YY".
				string dollCount = mInfoController.GetStringData("DollCount");
				dollCount += "Y";
				mInfoController.SetStringData("DollCount", dollCount);
			}
		}
	}
}
