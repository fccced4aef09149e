/*
 * Handles a second floor button on the same shared tile map controller, at index mButtonIndex,
 * which defaults to 7. ACTION either offers the push choice through EVENT_2 or reports that the
 * button is already down. EVENT_3 tries the push, plays a sound for success or failure, and sets
 * Event_4_9_Button_Clear on success. Visibility is synced with the controller's pressed state at
 * start and after every Listener call.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_9_button : csEventObjectBase
{
    /// <summary>
    /// Shared pressed state lives in this controller; a button using the same controller and index
    /// here and elsewhere is one button.
    /// </summary>
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject ;
    public int mButtonIndex = 7 ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
        RefreshButtonObject() ;
    }
    public override void Listener (string _tag, Dictionary<string, string> _info)
    {
        base.Listener (_tag, _info) ;

        if ( _tag == "ACTION" )
        {
            // Only an unpressed button moves on to EVENT_2; a pressed one shows text_4_1_6 and
            // ends in the empty EVENT_1 branch.
            if(mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_9_7"), 
                    this, "EVENT_2");
            }
            else
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_1_6"), 
                    this, "EVENT_1");
            }
        }
        else if ( _tag == "EVENT_1" )
        {
        }
        else if ( _tag == "EVENT_2" )
        {
            List<string> t_action_command_list = new List<string>();
            // The order matters: push comes back as RESULT "0", and nothing comes back as any
            // other value, which EVENT_3 ignores.
            t_action_command_list.Add( LO.SysString("sys_event_push") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "EVENT_3");
        }
        else if ( _tag == "EVENT_3" )
        {
            // KeyNotFoundException is thrown here if the popup's callback dictionary lacks RESULT.
            string t_action_result = _info[ "RESULT" ] ;
            if ( t_action_result == "0" )
            {
                AudioController.Play("sound_3_106_Button_Push");
                // Success is handled the same way in both branches; only the failure message
                // changes, text_4_1_7 when IsButtonFirstPressed is true and text_4_1_8 when it is
                // false.
                if(mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    if(mSubTileController.TryToButtonIndex(mButtonIndex) == true)
                    {
                        AudioController.Play("sound_3_107_cooler", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), 
                            this, "EVENT_1");
                        
                        // Written only after a successful TryToButtonIndex, so a failed push never
                        // marks this button cleared.
                        mInfoController.SetStringData("Event_4_9_Button_Clear", "Y") ;
                    }
                    else              
                    {
                        AudioController.Play("sound_4_102_WarpDown", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_7"), 
                            this, "EVENT_1");
                    }
                }
                else
                {
                    if(mSubTileController.TryToButtonIndex(mButtonIndex) == true)
                    {
                        AudioController.Play("sound_3_107_cooler", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), 
                            this, "EVENT_1");
                        
                        mInfoController.SetStringData("Event_4_9_Button_Clear", "Y") ;
                    }
                    else                
                    {
                        AudioController.Play("sound_4_102_WarpDown", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_8"), 
                            this, "EVENT_1");
                    }
                }
            }
        }
        // Runs for every tag, so the button hides in the same call in which the controller first
        // reports it pressed.
        RefreshButtonObject() ;
    }
    
    public void RefreshButtonObject()
    {
        if(mSubTileController.IsButtonPressed(mButtonIndex))
        {
            mButtonObject.SetActive(false);
        }
        else
        {
            mButtonObject.SetActive(true);
        }
    }
    
}
