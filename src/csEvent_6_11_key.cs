/*
 * Shows the first unconsciousness key only after another step sets "Event_6_11_Key_Showed" to "Y",
 * and only while the key item is still enabled. Picking it up goes ACTION message, EVENT_1 choice,
 * EVENT_2 result. The first choice plays a sound, grants and disables the item, then starts the
 * tile controller's animation. RefreshState keeps the key object and the tile's move and event
 * flags in step with both conditions.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_11_key : csEventObjectBase {
	
	public GameObject mKeyObject;
	public csTileMap_6_11_Controller mTileController;
	
	public override void CustomStart()
	{
		base.CustomStart();		
		this.RefreshState();
	}
	
	public override void Listener(string _tag, Dictionary <string, string> _info)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			bool t_state = mInfoController.ItemEnableGetState("item_6_11_unconsciousness_key_1");
			
			if(t_state == true)
			{				
				mPlayController.ShowMessagePopup(LO.String("text_6_11_21"), this, "EVENT_1");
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
				AudioController.Play("sound_5_52_skull_emerge");
				
				mInfoController.AddItemCount("item_6_11_unconsciousness_key_1", "1");
				mInfoController.SetItemDiable("item_6_11_unconsciousness_key_1");
				// StartAnimation is called after the item is disabled, so anything it checks
				// already sees the key as taken.
				mTileController.StartAnimation();
			}
			
			this.RefreshState();
		}
	}
	
	public void RefreshState()
	{
		csTileInfo t_tile_info = this.gameObject.GetComponent<csTileInfo>();
		
		string t_key_show = mInfoController.GetStringData("Event_6_11_Key_Showed");		
		bool t_state = mInfoController.ItemEnableGetState("item_6_11_unconsciousness_key_1");		
		
		// Both conditions are required. A key that was never shown, or one already taken, leaves
		// the tile walkable with no event.
		if(t_key_show == "Y" && t_state == true)
		{
			mKeyObject.SetActive(true);
			t_tile_info.mEnableMove = false;
			t_tile_info.mHaveEvent = true;
		}
		else
		{
			mKeyObject.SetActive(false);	
			t_tile_info.mEnableMove = true;
			t_tile_info.mHaveEvent = false;
		}
		
		
	}
}
