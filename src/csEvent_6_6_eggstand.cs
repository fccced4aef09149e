/*
 * Places one of two eggs on the stand and sends the tile controller to a matching destination. An
 * action only shows a message whose reply tag does nothing. Using the ancient fish egg or the
 * nontruma egg shows the egg, takes one from the inventory, saves it as used and shows a centered
 * message. The reply tag of that message picks slug "1" or "2".
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_6_eggstand : csEventObjectBase 
{
    public csTileMap_6_6_Controller mTileController;  
    public GameObject mEggObject;

    public override void CustomStart()
    {
        base.CustomStart(); 
    }

    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 

        if( _tag == "ACTION")
        {
            AudioController.Play ("sound_5_79_table" );
            mPlayController.ShowMessagePopup( LO.String( "text_6_6_2"), this, "EVENT_1" );
        }
        else if( _tag == "ITEMUSE")
        {
            string item = _info [ "ITEM"];
            if( item == "item_6_10_ancient_fish_egg")
            {
                mEggObject.SetActive( true); 
                AudioController.Play ("sound_2_42_pick_up_set_down" );
                 
                mInfoController.SubItemCount("item_6_10_ancient_fish_egg" ,"1" ); 
                mInfoController.SetStringData("item_6_10_ancient_fish_egg_used" , "Y" ); 

                mPlayController.ShowCenterMessageSingle( LO.String( "text_6_6_1") , this, "EVENT_2" , "1");

            }
            else if( item == "item_6_8_nontruma_egg")
            {
                mEggObject.SetActive( true); 
                AudioController.Play ("sound_2_42_pick_up_set_down" );

                mInfoController.SubItemCount("item_6_8_nontruma_egg" ,"1" ); 
                // The "_Used" key, spelled with a capital U, is the flag that csEvent_6_6_key2
                // checks before it offers its key.
                mInfoController.SetStringData("item_6_8_nontruma_egg_Used" , "Y" ); 

                mPlayController.ShowCenterMessageSingle( LO.String( "text_6_6_3") , this, "EVENT_3" , "1");
            }

        }
        else if( _tag == "EVENT_1")
        {

        }
        else if( _tag == "EVENT_2")
        {
            // This runs only when the fish egg's centered message replies, so the move follows the
            // message.
            mTileController.MoveToSlug("1" ); 
        }
        else if( _tag == "EVENT_3")
        {
            mTileController.MoveToSlug("2"); 
        }

    }
}
