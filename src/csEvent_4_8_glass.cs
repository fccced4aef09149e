/*
 * Pushes the player back when they touch this object. ACTION plays a sound, shakes the screen,
 * disables the keypad and sends the player to the tile below while facing up. The navigation
 * component then calls back with NUCKBACK, which turns the keypad on again and shows it, so input
 * stays off until that move ends.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_4_8_glass : csEventObjectBase
{
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag, Dictionary<string, string> _info)
    {
        base.Listener (_tag, _info) ;
        if ( _tag == "ACTION" )
        {
            AudioController.Play("sound_4_117_rujido_3") ;
            mPlayController.ShakeScreen(false) ;
            mPlayController.SettingEnableKeyPad(false) ;
            csCharacterController csCont_MainChar = mPlayController.mPlayerObject.GetComponent<csCharacterController>() ;
            csTileInfo csTileInfo_CurrentTile = csCont_MainChar.mCurrentPlayerTile.GetComponent<csTileInfo>() ;
            

            // Reads the neighbour stored under "DOWN" for the player's current tile; the
            // dictionary indexer throws if that key is missing.
            GameObject t_move_tile = csTileInfo_CurrentTile.mFriendTiles["DOWN"] ;

            csTileInfo csT_tileinfo = t_move_tile.GetComponent<csTileInfo>() ;
            // Passing this object with "NUCKBACK" is what brings control back to the branch below
            // once the move completes.
            mPlayController.mPlayerObject.GetComponent<csCharacterNav>().MoveAndShowDirection
                (new Vector2(csT_tileinfo.mTileIndexX,csT_tileinfo.mTileIndexY), "UP",this,"NUCKBACK");    
        }
        else if( _tag == "NUCKBACK" )
        {
            mPlayController.SettingEnableKeyPad(true) ;
            mPlayController.ShowKeyPad() ;
        }
    }
}
