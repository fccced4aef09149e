/*
 * Shows a mirror message and then a confirm-or-nothing choice; result "0" shows a second message.
 * The MessageSecond tag given to that last popup has no branch here, so the chain ends there.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_2_2_message : csEventObjectBase
{
    public override void CustomStart()
    {

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "ACTION")
        {
            AudioController.Play("sound_4_24_mirror_fine");
            mPlayController.ShowMessagePopup(LO.String("text_2_8_2"), this , "MessageFirst");
        }
        else if( _tag == "MessageFirst" )
        {
            List<string> action = new List<string>();
            action.Add(LO.SysString("sys_event_confirmation"));
            action.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(action, this, "ActionFirst");
        }
        else if (_tag == "ActionFirst")
        {
            string _action = _info["RESULT"];
            if (_action == "0")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_8_3"), this , "MessageSecond");
            }
        }        
    }
}
