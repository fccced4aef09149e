/*
 * Offers the ancient fish egg while its item is still enabled. ACTION shows a message, EVENT_1
 * offers a get-or-nothing choice, and on the first choice EVENT_2 adds the item, disables it and
 * calls the tile controller's GetEggPlayerKill. RefreshState runs at start and after every
 * Listener call, so the egg object is visible only while the item is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_10_egg : csEventObjectBase {
	
	public GameObject mEggObject;
	public csTileMap_6_10_Controller mTileController;
	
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
			bool t_state = mInfoController.ItemEnableGetState("item_6_10_ancient_fish_egg");
			
			if(t_state == true)
			{				
				mPlayController.ShowMessagePopup(LO.String(
					"text_6_10_4"), this, "EVENT_1");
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
		
			if( t_result == "0" )
			{
				AudioController.Play("sound_2_42_pick_up_set_down");
				
				mInfoController.AddItemCount("item_6_10_ancient_fish_egg", "1");
				// Disabling the item turns ItemEnableGetState false, which hides the egg in the
				// RefreshState call at the end of this Listener and blocks further ACTION prompts.
				mInfoController.SetItemDiable("item_6_10_ancient_fish_egg");
				mTileController.GetEggPlayerKill();
			}
		}
		
		// This runs for every tag, including tags that none of the branches above handle.
		this.RefreshState();
	}
	
	public void RefreshState()
	{
		bool t_state = mInfoController.ItemEnableGetState("item_6_10_ancient_fish_egg");
		mEggObject.SetActive(t_state);
	}
}
