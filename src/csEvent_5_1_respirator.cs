/*
 * Handles an emergency box holding item_5_1_respirator. Using the emergency box key opens the box
 * and leads through AskGet and GetItem to taking the respirator, which is recorded in
 * GetRespirator_5_1. Using the claw hammer on the box instead calls mCharDie.CharDie. ACTION only
 * shows a text chosen by whether the respirator has been taken.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_1_respirator : csEventObjectBase
{
    public GameObject mOpenBox ;
    public GameObject mEmptyBox ;
    public csEvent_Map_5_1_CharMoveSpeed mCharDie;
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            
            string t_get_respirator = mInfoController.GetStringData("GetRespirator_5_1");
            // Empty means the respirator is still in the box, which shows text_5_1_5; otherwise
            // text_5_4_5 is shown.
            if(t_get_respirator == string.Empty)
            {
                mPlayController.ShowMessagePopup(LO.String("text_5_1_5"), null, string.Empty) ;
            }
            else
            {
                mPlayController.ShowMessagePopup(LO.String("text_5_4_5"), null, string.Empty) ;
            }
            
        }
        // This is a separate if, not an else-if, so the ITEMUSE chain is tested for every tag; the
        // AskGet and GetItem branches hang off this second chain.
        if( _tag == "ITEMUSE" )
        {
            string t_item_code = _info["ITEM"] ;
            if(t_item_code == "item_5_2_claw_hammer")
            {
                AudioController.Play("sound_5_86_appliance_clothes_dryer_door_slammed_shut");
                mCharDie.CharDie();
            }
            else if(t_item_code == "item_5_4_emergency_box_key")
            {
                // Stores two flags: UsedKeyCheck_ joined with the item code, which gives
                // UsedKeyCheck_item_5_4_emergency_box_key, and Used_Item_EmergencyKey.
                mInfoController.SetStringData("UsedKeyCheck_"+t_item_code, "Y"); 
                mInfoController.SetStringData("Used_Item_EmergencyKey","Y");
                mOpenBox.SetActive(true) ;
                // The box is opened before the choice, so declining leaves mOpenBox shown and the
                // key in the inventory.
                mPlayController.ShowMessagePopup(LO.String("text_5_1_7"),this, "AskGet") ;
            }
        }
        else if(_tag == "AskGet")
        {
            List<string> t_action_command_list = new List<string>();
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "GetItem");
        }
        else if(_tag == "GetItem")
        {
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0" )
            {
                AudioController.Play("sound_2_20_spear");
                // The key is used up only here, together with taking the respirator.
                mInfoController.SubItemCount("item_5_4_emergency_box_key", "1");
                mInfoController.SetStringData("GetRespirator_5_1","Y") ;
                mInfoController.AddItemCount("item_5_1_respirator", "1" ) ;
                mInfoController.SetItemDiable("item_5_1_respirator") ;
                mPlayController.ShowCenterMessageSingle(LO.String("text_5_1_8"), this, string.Empty,"2") ;
                mOpenBox.SetActive(false);
                mEmptyBox.SetActive(true);
            }
        }
            
    }
}
