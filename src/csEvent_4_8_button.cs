/*
 * Handles a floor button tied to the shared tile map controller at index mButtonIndex. Touching it
 * runs a chain of tagged callbacks. ACTION shows a message, EVENT_2 offers push or nothing, and
 * EVENT_3 applies the push through mSubTileController and records success in mInfoController.
 * Every Listener call ends by matching the button's visibility to the controller's pressed state,
 * so the object hides once its index counts as pressed.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_8_button : csEventObjectBase
{
    /// <summary>
    /// Pressed state is kept per index in this controller, so any other component using the same
    /// controller and index reads and changes the same button.
    /// </summary>
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject ;
    /// <summary>
    /// Defaults to 9, and the inspector can override it; every controller call in this class passes
    /// this value.
    /// </summary>
    public int mButtonIndex = 9 ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
        // Syncs the visual at start, so a button the controller already reports as pressed appears
        // hidden right away.
        RefreshButtonObject() ;
    }
    public override void Listener (string _tag, Dictionary<string, string> _info)
    {
        base.Listener (_tag, _info) ;

        if ( _tag == "ACTION" )
        {
            // An unpressed button leads to the push choice through EVENT_2; a pressed one only
            // shows a message routed to the empty EVENT_1 branch.
            if(mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_8_4"), 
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
            // Push is added first, so it is the choice that comes back as RESULT "0" in EVENT_3.
            t_action_command_list.Add( LO.SysString("sys_event_push") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "EVENT_3");
        }
        else if ( _tag == "EVENT_3" )
        {
            // The indexer throws KeyNotFoundException if the callback's dictionary has no RESULT
            // key.
            string t_action_result = _info[ "RESULT" ] ;
            if ( t_action_result == "0" )
            {
                AudioController.Play("sound_3_106_Button_Push");
                // Both branches make the same TryToButtonIndex call and run the same success
                // steps; they differ only in the failure text, text_4_1_7 on a first press and
                // text_4_1_8 otherwise.
                if(mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    if(mSubTileController.TryToButtonIndex(mButtonIndex) == true)
                    {
                        AudioController.Play("sound_4_115_bridge_connection", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_5_18"), 
                            this, "EVENT_1");
                        
                        // The clear flag is written only when TryToButtonIndex returns true; a
                        // failed push leaves it unchanged.
                        mInfoController.SetStringData("Event_4_8_Button_Clear", "Y") ;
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
                        AudioController.Play("sound_4_115_bridge_connection", 100, 0.2f, 0);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_5_18"), 
                            this, "EVENT_1");
                        
                        mInfoController.SetStringData("Event_4_8_Button_Clear", "Y") ;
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
        // Runs after every tag, including those this class ignores, so the object reflects any
        // change the controller made during this call.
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
