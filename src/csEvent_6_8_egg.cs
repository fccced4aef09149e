/*
 * Offers the nontruma egg on a tile once an event flag has been set. RefreshState shows the egg
 * and makes the tile block movement and carry an event only when the egg can still be taken and
 * "Event_6_8_Corrected" is "Y". Otherwise the egg is hidden and the tile is free. Taking the egg
 * goes through a message and a two-choice popup, then adds it, marks it as no longer obtainable
 * and notifies the tile controller.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_8_egg : csEventObjectBase 
{
    public csTileMap_6_8_Controller mTileController; 
    public GameObject mEggObject ;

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
            bool itemState = mInfoController.ItemEnableGetState( "item_6_8_nontruma_egg" ); 
            if( itemState == true )
            {
                mPlayController.ShowMessagePopup( LO.String( "text_6_8_1") , this, "EVENT_1"); 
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
            // "0" is the first entry, the item-get choice; the other entry changes nothing.
            if( result == "0")
            {
                mInfoController.AddItemCount( "item_6_8_nontruma_egg" ,"1" ); 
                mInfoController.SetItemDiable("item_6_8_nontruma_egg" ); 

                mTileController.GettingItemEgg(); 
            }

        }

        // This runs after every tag, so the egg disappears and the tile frees up right after it is
        // taken.
        RefreshState(); 
    }

    public void RefreshState( )
    {
        bool itemState = mInfoController.ItemEnableGetState( "item_6_8_nontruma_egg" ); 
        string eventCorrected =  mInfoController.GetStringData("Event_6_8_Corrected"  ); 
        csTileInfo tileInfo = gameObject.GetComponent<csTileInfo>();

        if( itemState == true && eventCorrected == "Y")
        {
            mEggObject.SetActive( true ); 
            tileInfo.mHaveEvent = true; 
            tileInfo.mEnableMove = false; 
        }
        else
        {
            mEggObject.SetActive( false ); 
            tileInfo.mHaveEvent = false; 
            tileInfo.mEnableMove = true; 
        }

    }

}
