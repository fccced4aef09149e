/*
 * Lets the player take item_5_2_claw_hammer once, through ACTION, AskGet and Get, recorded in
 * GETHammer_5_2. Taking it hides mHammerObject and sets mEnableMove to true on mTile_6_9_info in
 * the same step.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_2_GetHammer : csEventObjectBase
{
    public GameObject mHammerObject;
    public csTileInfo mTile_6_9_info ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            string t_get_hammer = mInfoController.GetStringData("GETHammer_5_2");
            // After the hammer is taken, ACTION does nothing, not even a message.
            if(t_get_hammer == string.Empty)
            {
                AudioController.Play("sound_5_87_hammering");
                mPlayController.ShowMessagePopup(
                    LO.String("text_5_2_17"),
                    this,"AskGet") ;
            }
        }
        else if( _tag == "AskGet" )
        {
            List<string> t_action_command_list = new List<string>();
            // Get is listed first, so it returns RESULT "0"; nothing returns any other value,
            // which leaves the hammer in place.
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "Get");
        }
        else if( _tag == "Get" )
        {
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0" )
            {
                mInfoController.SetStringData("GETHammer_5_2", "Y");
                mInfoController.AddItemCount("item_5_2_claw_hammer", "1" ) ;
                mInfoController.SetItemDiable("item_5_2_claw_hammer") ;
                mHammerObject.SetActive(false);
                // Set together with the item, so the tile flag and GETHammer_5_2 change in the
                // same step; declining leaves both unchanged.
                mTile_6_9_info.mEnableMove = true;
            }
        }
    }
}
