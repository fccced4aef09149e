/*
 * Manages a case that holds item mItemName. Its cover is broken with an ice pick, and the item is
 * then taken out with a pail. The string key mItemName+"BROKEN" records the broken cover, and the
 * item's enable state records whether the item is still inside. RefreshState shows mBrokenCover
 * from that key and runs at start and after every Listener call.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_9_crabcase : csEventObjectBase
{
    public GameObject mBrokenCover ;
    public string mItemName = string.Empty;
    public string mMessage = string.Empty;
    public override void CustomStart ()
    {
        base.CustomStart () ;
        RefreshState() ;
    }
    public override void Listener (string _tag, Dictionary<string, string> _info)
    {
        base.Listener (_tag, _info) ;
        
        if ( _tag == "ACTION" )
        {
            // An enabled item means it is still in the case; otherwise ACTION shows text_4_9_3.
            bool t_state_item = mInfoController.ItemEnableGetState(mItemName);
			if (t_state_item == true)
			{
                // An empty value means the cover is intact, which shows mMessage; any other value
                // shows text_4_9_2.
                string t_brokenCover = mInfoController.GetStringData(mItemName+"BROKEN") ;
                if(t_brokenCover == string.Empty)
                {
                    mPlayController.ShowMessagePopup(
                        LO.String(mMessage), 
                        this, "NOTHING");
                }
                else
                {
                    mPlayController.ShowMessagePopup(
                        LO.String("text_4_9_2"), 
                        this, "NOTHING");
                }

			}
			else
			{
				mPlayController.ShowMessagePopup(
					LO.String("text_4_9_3"), 
					this, "EVENT_1");
			}
        }
        else if ( _tag == "ITEMUSE" )
        {
            string t_item_code   = _info[ "ITEM" ] ;
            // The ice pick sets the broken flag and uses up one pick each time it is used here,
            // whether or not the flag was already set.
            if (t_item_code == "item_4_10_ice_pick")
            {
                mInfoController.SetStringData(mItemName+"BROKEN", "Y");
                mInfoController.SubItemCount("item_4_10_ice_pick","1");
                AudioController.Play("sound_5_41_ice_crash");
            }
            else if(t_item_code == "item_4_8_pail")
            {
                string t_brokenCover = mInfoController.GetStringData(mItemName+"BROKEN") ;
                
                // The pail works only on a broken cover whose item is still there. Otherwise
                // nothing happens and the pail is kept.
                if(t_brokenCover == "Y" && mInfoController.ItemEnableGetState(mItemName))
                {
                    // Moves the item into the inventory and disables it, sets
                    // Enable_Event_Shadow_Crab_Mode, and uses up one pail.
                    mInfoController.AddItemCount(mItemName, "1");
                    mInfoController.SetItemDiable(mItemName);
                    mInfoController.SubItemCount("item_4_8_pail","1");
                    mInfoController.SetStringData("Enable_Event_Shadow_Crab_Mode", "Y");
                }
            }
        }
        // Refreshing after every tag makes the broken cover appear in the same call in which the
        // ice pick is used.
        RefreshState();
    }
    public void RefreshState()
    {
        string t_brokeCover = mInfoController.GetStringData(mItemName+"BROKEN") ;
        if(t_brokeCover == string.Empty)
        {
            mBrokenCover.SetActive(false);
        }
        else
        {
            mBrokenCover.SetActive(true);
        }
    }
}
