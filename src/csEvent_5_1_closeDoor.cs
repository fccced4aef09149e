/*
 * Keeps a door shut until item_5_1_B5_key is used on it. Using the key changes this object's
 * csItemHaveEvent to a DOOR/UNLOCK event, records B5_Enter, removes one key and shows
 * mB5_Enter_Door. ACTION shows text_1_1_16 only while B5_Enter is still empty.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_1_closeDoor : csEventObjectBase
{
    public GameObject mB5_Enter_Door ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            
            string t_b5_enter = mInfoController.GetStringData("B5_Enter") ;
            // After B5_Enter is set, ACTION shows nothing from this class.
            if(t_b5_enter == string.Empty)
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_1_16"), null, string.Empty) ;
            }
        }
        else if(_tag == "ITEMUSE")
        {
            string t_item_code = _info[ "ITEM" ] ;
            
            if(t_item_code == "item_5_1_B5_key")
            {
                // Needs a csItemHaveEvent on the same GameObject; GetComponent returns null
                // otherwise, and the next line throws NullReferenceException.
                csItemHaveEvent t_item_event = gameObject.GetComponent<csItemHaveEvent>();
                t_item_event.mEventType = "DOOR" ;
                t_item_event.mEventState = "UNLOCK" ;
                mInfoController.SetStringData("B5_Enter", "Y");
                mInfoController.SubItemCount("item_5_1_B5_key", "1");
                mB5_Enter_Door.SetActive(true);
            }
            
        }
    }
    
}
