/*
 * Offers a tunnel key lying on a tile and hands it to the player once. While the key can still be
 * taken, it is shown and the tile blocks movement and carries an event. An action opens a message,
 * then a two-choice popup; the first choice adds the key, marks it as no longer obtainable and
 * unlocks the tile controller's door. Every Listener call ends by rebuilding the tile from the
 * saved item state.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_6_key : csEventObjectBase 
{
    public GameObject mKeyObject; 
    public csTileMap_6_6_Controller mTileController; 

    public override void CustomStart()
    {
        base.CustomStart();

        bool itemState = mInfoController.ItemEnableGetState("item_6_6_tunnel_key" ); 
        mKeyObject.SetActive(itemState); 
    }

    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 

        if( _tag == "ACTION")
        {
            bool itemState = mInfoController.ItemEnableGetState("item_6_6_tunnel_key" ); 
            if( itemState == true )
            {
                mPlayController.ShowMessagePopup( LO.String("text_6_6_4") , this, "EVENT_1"); 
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
            // "0" is the index of the first entry, the item-get choice; any other answer leaves
            // the key where it is.
            if( result == "0")
            {
                mInfoController.AddItemCount( "item_6_6_tunnel_key" ,"1" ); 
                mInfoController.SetItemDiable("item_6_6_tunnel_key" ); 
                mTileController.mDoorObect.mEventState = "UNLOCK"; 
            }
        }
           

        // This runs after every tag, including tags with no branch, so the key's visibility and
        // tile blocking always match the saved state.
        RefreshState(); 

    }

    public void RefreshState( )
    {

        bool itemState = mInfoController.ItemEnableGetState("item_6_6_tunnel_key" ); 
        mKeyObject.SetActive(itemState); 

        csTileInfo tileInfo = gameObject.GetComponent<csTileInfo>();
        if( itemState == true )
        {
            tileInfo.mEnableMove = false; 
            tileInfo.mHaveEvent = true; 
        }
        else
        {
            tileInfo.mEnableMove = true; 
            tileInfo.mHaveEvent = false; 
        }

    }
}
