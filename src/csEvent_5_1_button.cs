/*
 * A wall button that becomes a password lock once Get_Item_EyeKey is set. Before that, ACTION
 * offers a push whose first choice only shows text_5_1_5. After it is set, ACTION opens a password
 * popup, and the Open callback compares RESULT with a fixed string, setting Map5_1_Password_Sucess
 * on a match.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_1_button : csEventObjectBase
{
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            string t_get_eye_key = mInfoController.GetStringData("Get_Item_EyeKey");
            if(t_get_eye_key == string.Empty)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_5_1_4"),this, 
                    "AskDown") ;
            }
            else
            {
                AudioController.Play("sound_0_09_ui_click");
                // The value 3 is passed to the popup unchanged; the entry comes back as RESULT
                // under the Open tag.
                mPlayController.ShowPasswordPopup(3, this, "Open"); 
            }
        }
        else if(_tag == "AskDown")
        {
            List<string> t_action_command_list = new List<string>() ;
            t_action_command_list.Add( LO.SysString("sys_event_push") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this, "Down") ;    
        }
        else if(_tag == "Down")
        {
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0" )
            {
                // A null target with an empty tag shows the text with no callback into this class.
                mPlayController.ShowMessagePopup(LO.String("text_5_1_5"), null, string.Empty) ;   
            }
        }
        else if(_tag == "Open")
        {
            string t_action_result = _info["RESULT"] ;
            string t_pw = "278" ;
            // String.Equals here is an exact ordinal match; a wrong entry changes nothing, and the
            // player can open the popup again through ACTION.
            if(t_action_result.Equals(t_pw))
            {
                AudioController.Play("sound_0_17_door_lock_open");
                mPlayController.ShowMessagePopup(LO.String("text_5_1_9"), null, string.Empty);
                mInfoController.SetStringData("Map5_1_Password_Sucess","Y");
            }
        }
    }
}
