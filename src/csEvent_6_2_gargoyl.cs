/*
 * Rings a bell on every ACTION. If the empty lamp is still available, the player can take it
 * through the EVENT_1 choice and the EVENT_2 result. Otherwise a different message opens with the
 * "NOTHING" tag, which no branch handles. RefreshState runs at start and after every Listener
 * call, so the lamp object shows only while the item is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_2_gargoyl : csEventObjectBase {
	
	public GameObject mLampObject;
	
	public override void CustomStart()
	{
		base.CustomStart();
		
		this.RefreshState();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_6_33_big_bell");
			
			// The sound above plays before this check, so it plays whether or not the lamp is
			// still there.
			bool t_state = mInfoController.ItemEnableGetState("item_6_2_empty_lamp");
			
			if(t_state == true)
			{
				mPlayController.ShowMessagePopup(LO.String(
					"text_6_2_6"), this, "EVENT_1");
			}
			else
			{
				mPlayController.ShowMessagePopup(LO.String(
					"text_6_2_7"), this, "NOTHING");
			}
		}
		else if(_tag == "EVENT_1")
		{
			List<string> t_list = new List<string>();
			t_list.Add(LO.SysString("sys_event_item_get"));
			t_list.Add(LO.SysString("sys_event_nothing"));
			
			mPlayController.ShowActionPopup(t_list, this, "EVENT_2");			
		}
		else if(_tag == "EVENT_2")
		{
			string t_result = _info["RESULT"];
		
			// Only the first entry, "sys_event_item_get", grants the lamp. Choosing nothing leaves
			// it in place for a later visit.
			if( t_result == "0" )
			{
				mInfoController.AddItemCount("item_6_2_empty_lamp", "1");
				mInfoController.SetItemDiable("item_6_2_empty_lamp");
			}
		}
		
		this.RefreshState();
	}
	
	public void RefreshState()
	{
		bool t_state = mInfoController.ItemEnableGetState("item_6_2_empty_lamp");
		mLampObject.SetActive(t_state);
	}
}
