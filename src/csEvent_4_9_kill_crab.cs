/*
 * Touching this tile shows mCenterMessage, and its EVENT_1 callback plays a crab sound and calls
 * DropCrabToKill on mTileController, without checking any saved state first.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_9_kill_crab : csEventObjectBase
{
    public csTileMap_4_9_Controller mTileController;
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
            mPlayController.ShowCenterMessageSingle(LO.String(mCenterMessage),this, "EVENT_1", "1") ;
        }
        else if ( _tag == "EVENT_1" )
        {
            AudioController.Play("sound_4_121_crab") ;
            mTileController.DropCrabToKill();
        }
    }
}
