/*
 * With the foot-monster flag set, closing the message fires MoveChar, which opens the linked tile
 * and walks the player to (10,12) facing right. Without the flag, only a message appears.
 * mCharTarget is not read in this class.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_8_infoDesk : csEventObjectBase
{
    public csTileInfo mTile_12_9_info;
    
    public GameObject mCharTarget;
    
    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        
        if( _tag == "ACTION" )
        {
            string _footMonsterCheck = mInfoController.GetStringData("AllMapFootMonster");
            if ( _footMonsterCheck == "Y" )
            { 
                mPlayController.ShowMessagePopup(LO.String("text_1_8_18"), this, "MoveChar");
            }
            else
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_8_13"));
            }
        }
        if( _tag == "MoveChar" )
        {
        	mTile_12_9_info.mEnableMove = true;
        	csCharacterNav _char = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
            _char.MoveAndShowDirection(new Vector2( 10,12 ),"right",this);
        }
    }
}
