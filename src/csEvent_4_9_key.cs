/*
 * Lets the player take item_4_9_B4_key only while the saved string
 * Event_DangerMode_Floor_Follow_Bear is non-empty and the key item is still enabled. ACTION either
 * offers the get choice through EVENT_2 or shows text_4_9_4, and EVENT_3 adds the key and disables
 * it. RefreshState shows mKeyObject under the same two conditions, at start and after each
 * Listener call.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_9_key : csEventObjectBase
{
    public GameObject mKeyObject ;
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
            bool t_state_key = mInfoController.ItemEnableGetState("item_4_9_B4_key");
            string t_dangermode_following = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear")  ;
            
			// Both conditions are needed; if either fails, the player only sees text_4_9_4, and
			// that text leads to EVENT_1, which this class does not handle.
			if ( t_state_key == true  && t_dangermode_following != string.Empty)
			{
				mPlayController.ShowMessagePopup(
					LO.String("text_4_9_11"), 
					this, "EVENT_2");
			}
			else
			{
				mPlayController.ShowMessagePopup(
					LO.String("text_4_9_4"), 
					this, "EVENT_1");
			}
        }
        else if(_tag == "EVENT_2")
        {
            List<string> t_action_command_list = new List<string>();
            // The get choice is listed first, so it comes back as RESULT "0" in EVENT_3.
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "EVENT_3");            
        }
        else if( _tag == "EVENT_3" )
        {
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0" )
            {
                // Adds one key, then disables the item; ACTION and RefreshState both test
                // ItemEnableGetState on this same key.
                mInfoController.AddItemCount("item_4_9_B4_key", "1" ) ;
                mInfoController.SetItemDiable("item_4_9_B4_key") ;
            }
            
        }
        RefreshState() ;
    }
    public void RefreshState()
    {
        string t_dangermode_following = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear")  ;
        
        // With the saved string empty, the key object stays hidden whatever the item state is.
        if(t_dangermode_following == string.Empty)
        {
            mKeyObject.SetActive(false);    
        }
        else
        {
            
            bool t_state_key = mInfoController.ItemEnableGetState("item_4_9_B4_key");
            if(t_state_key == true )
            {
                mKeyObject.SetActive(true);
            }
            else
            {
                mKeyObject.SetActive(false);
            }
        }
    }
}
