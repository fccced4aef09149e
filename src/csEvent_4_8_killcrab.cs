/*
 * Kills the player on contact, but only while the saved string Event_DangerMode_Floor_Follow_Bear
 * is non-empty. ACTION shows mCenterMessage, and its EVENT_1 callback plays a bite sound, calls
 * CharacterDie and shakes the screen.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_8_killcrab : csEventObjectBase
{
    public csTileMap_4_8_Controller mTileController;
    public string mCenterMessage = string.Empty ;
    
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag, Dictionary<string, string> _info)
    {
        base.Listener (_tag, _info) ;
        
        if ( _tag == "ACTION" )
        {
            string t_dangermode_following = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear")  ;
            
            // When the saved string is empty, touching this tile does nothing at all.
            if(t_dangermode_following != string.Empty)
            {
                mPlayController.ShowCenterMessageSingle(LO.String(mCenterMessage),this, "EVENT_1", "1") ;
            }
        }
        else if ( _tag == "EVENT_1" )
        {
            AudioController.Play("sound_3_114_bite") ;
            
            csCharacterController t_charcontroller = mPlayController.mPlayerObject.GetComponent<csCharacterController>() ;
            // CharacterDie gets the literal arguments "Default" and 1, passed through unchanged.
            t_charcontroller.CharacterDie("Default",1) ;
            mPlayController.ShakeScreen(false) ;
            
        }
    }
}
