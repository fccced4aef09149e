/*
 * Keeps a door locked until the item named in mItemKey is used on it. Using the matching item
 * saves mItemKey plus "_Used" as "Y", removes one of the item and refreshes. RefreshState sets the
 * door's csItemHaveEvent state to "UNLOCK" when that flag is "Y" and to "LOCK" otherwise.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_LockDoor : csEventObjectBase 
{
    public string mItemKey = string.Empty;
    public override void CustomStart()
    {
        base.CustomStart();
        // Running this at start keeps a door that was opened earlier unlocked when the map is
        // loaded again.
        RefreshState(); 
    }

    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 


        if( _tag == "ITEMUSE")
        {
            string usedItem = _info [ "ITEM"];
            // Key 2 counts as key 1, so either copy opens a door set to key 1; the copy used is
            // the one taken.
            if( usedItem == "item_6_11_unconsciousness_key_2" ) 
            {
                usedItem= "item_6_11_unconsciousness_key_1"; 
            }
            // A non-matching item does nothing: no flag, no item taken, no refresh.
            if( usedItem.Equals( mItemKey ))
            {
                mInfoController.SetStringData(( mItemKey + "_Used") ,"Y");
                mInfoController.SubItemCount(_info [ "ITEM"] ,"1" ); 

                RefreshState(); 

            }

            
        }
    }

    public void RefreshState()
    {
        string itemUsed = mInfoController.GetStringData((mItemKey +"_Used" ) ); 
        csItemHaveEvent itemEvent = gameObject.GetComponent<csItemHaveEvent>();
        if( itemUsed == "Y")
        {  
            itemEvent.mEventState = "UNLOCK"; 
        }
        else
        {
            itemEvent.mEventState = "LOCK"; 
        }
    }

}
