/*
 * Shows a deep water room key only after the nontruma egg has been placed, and lets the player
 * take it once. RefreshState shows the key and makes the tile block movement and carry an event
 * only while the egg-used flag is "Y" and the key can still be taken. Otherwise it hides the key
 * and frees the tile. Taking the key goes through a message and a two-choice popup, then unlocks
 * the tile controller's door.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_6_key2 : csEventObjectBase 
{
    public GameObject mKeyObject; 
    public csTileMap_6_6_Controller mTileController; 
    public override void CustomStart()
    {
        base.CustomStart();

        RefreshState(); 
    }

    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 

        if( _tag == "ACTION")
        {
            // This reads the flag that csEvent_6_6_eggstand writes when the nontruma egg is
            // placed, so the key cannot be taken before that.
            string eggUsed = mInfoController.GetStringData("item_6_8_nontruma_egg_Used" ); 
            bool itemState = mInfoController.ItemEnableGetState("item_6_6_deep_water_room_key_body" ); 
            if( eggUsed == "Y" && itemState == true  )
            {
                mPlayController.ShowMessagePopup( LO.String("text_6_6_5") , this, "EVENT_1"); 
            }

        }
        else if( _tag == "EVENT_1")
        {
            List<string> actionList = new List<string>();
            actionList.Add( LO.SysString("sys_event_item_get") );
            actionList.Add( LO.SysString("sys_event_nothing") );
            mPlayController.ShowActionPopup( actionList, this, "EVENT_2" ); 
        }
        else if( _tag == "EVENT_2")
        {
            string result = _info ["RESULT" ];
            if( result == "0")
            {
                mInfoController.AddItemCount( "item_6_6_deep_water_room_key_body" ,"1" ); 
                mInfoController.SetItemDiable("item_6_6_deep_water_room_key_body" ); 
                mTileController.mDoorObect.mEventState = "UNLOCK"; 
            }

            // The refresh runs only at the end of the choice step, which hides the key and frees
            // the tile as soon as it is taken.
            RefreshState(); 
        }

    }

    public void RefreshState()
    {
        string eggUsed = mInfoController.GetStringData("item_6_8_nontruma_egg_Used" ); 
        bool itemState = mInfoController.ItemEnableGetState("item_6_6_deep_water_room_key_body" ); 

        csTileInfo tileInfo = gameObject.GetComponent<csTileInfo>();
        if( eggUsed == "Y" && itemState == true  )
        {
            mKeyObject.SetActive( true ); 
            tileInfo.mEnableMove = false; 
            tileInfo.mHaveEvent = true; 
        }
        else
        {
            mKeyObject.SetActive( false ); 
            tileInfo.mEnableMove = true; 
            tileInfo.mHaveEvent = false; 
        }

    }
}
