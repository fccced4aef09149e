/*
 * Lets the player go under the desk while the foot monster is active. With AllMapFootMonster set
 * and FootMonsterDie empty, acting shows a message, opens this tile for movement, and the
 * message's close fires OpenDesk. Without the monster flag, acting only shows a different message,
 * and after the monster dies nothing happens. OpenDesk sends MoveCompletion to the receiver,
 * disables and hides the keypad, and walks the player to cell (10,12) facing LEFT.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_8_deskEnter : csEventObjectBase
{
    public csEventReceiver mTIle_1_8_Controller;

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "ACTION")
        {
            string _footMonsterCheck = mInfoController.GetStringData("AllMapFootMonster");
            string _footMonsterDie = mInfoController.GetStringData("FootMonsterDie");
            // Both branches need the monster flag in a specific state; once FootMonsterDie is set,
            // neither branch matches.
            if (_footMonsterCheck == "Y" && _footMonsterDie == string.Empty)
            {
                AudioController.Play("sound_1_38_ceramic_placed");
                mPlayController.ShowMessagePopup(LO.String("text_1_8_18"), this, "OpenDesk");
                csTileInfo _tile = this.gameObject.GetComponent<csTileInfo>();
                _tile.mEnableMove = true;
            }

            else if (_footMonsterCheck == string.Empty)
            {
                AudioController.Play("sound_1_38_ceramic_placed");
                mPlayController.ShowMessagePopup(LO.String("text_1_8_13"), this);
            }
        }
        if( _tag == "OpenDesk" )
        {
        	mTIle_1_8_Controller.Listener("MoveCompletion");
            mPlayController.SettingEnableKeyPad(false);
            mPlayController.HideKeyPad();
            AudioController.Play("sound_1_29_bathroom_door");
        	csCharacterNav _char = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
            	_char.MoveAndShowDirection(new Vector2(10,12),"LEFT", this, "OK");
        }
    }
}
