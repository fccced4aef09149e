/*
 * Shows an inspection text chosen by mIndex_num in three steps. ACTION shows a shared prompt and
 * stores the text key, Ask_Check offers confirm or nothing, and Check shows the stored text when
 * the first choice is picked.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_10_anything : csEventObjectBase
{
    public int mIndex_num = -1;
    /// <summary>
    /// Written only in ACTION and read in Check, so Check shows whatever the last ACTION on this
    /// instance stored; it starts out empty.
    /// </summary>
    private string mTagMessage = string.Empty;
    
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            AudioController.Play("sound_3_122_stone");
            // Only 0 and 1 are handled; any other index, including the default -1, plays the sound
            // but opens no popup, so the chain never starts.
            if(mIndex_num == 0)
            {
                mPlayController.ShowMessagePopup(LO.String("text_5_6_2"),this, "Ask_Check") ;
                mTagMessage = "text_5_9_2";
            }
            else if(mIndex_num == 1)
            {
                mPlayController.ShowMessagePopup(LO.String("text_5_6_2"),this, "Ask_Check") ;
                mTagMessage = "text_5_9_3";
            }
        }
        else if( _tag == "Ask_Check" )
        {
            List<string> t_action_command_list = new List<string>() ;
            t_action_command_list.Add( LO.SysString("sys_event_confirmation") ); 
            t_action_command_list.Add( LO.SysString("sys_event_nothing") ); 
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this,"Check") ;  
        }
        else if( _tag == "Check")
        {
            // Throws KeyNotFoundException if the callback dictionary has no RESULT key; any value
            // other than "0" shows nothing.
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0")
            {
                // The callback tag is empty, and no branch here matches an empty tag, so the chain
                // ends.
                mPlayController.ShowCenterMessageSingle(LO.String(mTagMessage), this, string.Empty, "1");
            }
        }
    }
}
