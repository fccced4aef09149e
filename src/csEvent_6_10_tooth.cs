/*
 * Offers the ancient fish molar through the same message, choice and pickup steps as the other
 * pickups. RefreshState also rewrites the tile's csTileInfo. While the molar is available, the
 * tile blocks movement and carries an event. After pickup it becomes walkable and eventless.
 * RefreshState runs at start and after EVENT_2 only.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_10_tooth : csEventObjectBase {
	
	public GameObject mToothObject;
	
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
			bool t_state = mInfoController.ItemEnableGetState("item_6_10_ancient_fish_molar");
			
			if(t_state == true)
			{				
				mPlayController.ShowMessagePopup(LO.String("text_6_10_5"), this, "EVENT_1");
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
			// "0" is the get option. The other choice leaves the item enabled, so the molar stays
			// and can be offered again.
			string t_result = _info["RESULT"];
		
			if( t_result == "0" )
			{
				mInfoController.AddItemCount("item_6_10_ancient_fish_molar", "1");
				mInfoController.SetItemDiable("item_6_10_ancient_fish_molar");
			}
			
			this.RefreshState();
		}
	}
	
	public void RefreshState()
	{
		bool t_state = mInfoController.ItemEnableGetState("item_6_10_ancient_fish_molar");
		mToothObject.SetActive(t_state);
		
		// A csTileInfo must be on the same GameObject, because its fields are written without a
		// null check.
		csTileInfo t_tile_info = this.gameObject.GetComponent<csTileInfo>();
		
		t_tile_info.mEnableMove = !t_state;
		t_tile_info.mHaveEvent = t_state;
	}
}
