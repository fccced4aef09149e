/*
 * Controls taking the penguin doll. Before FALLOBJECT_OK is set, the prompt leads through
 * ASKPENGUIN to GETFAIL, where choosing to take it only shows a failure text. After the fall, and
 * while TILEMAP_1_8_PENGUIN_GET is empty, the prompt leads through GETPENGUIN to GETSUCCESS.
 * There, result "0" sets that flag, hides the fallen doll, opens the linked tile and adds the doll
 * item; once the doll is taken, acting does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_8_penguin : csEventObjectBase
{
    public GameObject mFallDollObject;
    public csTileInfo mTile_4_12_info;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            // FALLOBJECT_OK is the flag the 1_8 desk event sets after the fall. Both chains open
            // with the same text and differ only in the callback tag.
            string  _fallobject = mInfoController.GetStringData("FALLOBJECT_OK");
            if (_fallobject == string.Empty)
            {
               AudioController.Play("sound_1_45_Penguin");
               mPlayController.ShowMessagePopup(LO.String("text_1_8_9"), this, "ASKPENGUIN");
            }
            else
            {
				string _canGetKey = mInfoController.GetStringData("TILEMAP_1_8_PENGUIN_GET");
                if( _canGetKey == string.Empty )
               {
                    AudioController.Play("sound_1_45_Penguin");
                    mPlayController.ShowMessagePopup(LO.String("text_1_8_9"), this, "GETPENGUIN");
               }
            }
        }

        if( _tag == "ASKPENGUIN" )
        {
            List<string> _Action = new List<string>();
            _Action.Add(LO.SysString("sys_event_item_get"));
            _Action.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_Action, this, "GETFAIL");
        }
        else if( _tag == "GETFAIL" )
        {
            string _RESULT = _info["RESULT"];
            if (_RESULT == "0")
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_8_10"));
            }
        }
        else if( _tag == "GETPENGUIN" )
        {
            List<string> _Action = new List<string>();
            _Action.Add(LO.SysString("sys_event_item_get"));
            _Action.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_Action, this, "GETSUCCESS");
        }
        else if( _tag == "GETSUCCESS" )
        {
            string _RESULT = _info["RESULT"];

            if (_RESULT == "0")
            {
                // The bear event checks this same flag before it plays its sound and hint.
                mInfoController.SetStringData("TILEMAP_1_8_PENGUIN_GET", "Y");
                mFallDollObject.SetActive(false);
                mTile_4_12_info.mEnableMove = true;
                mInfoController.AddItemCount("item_1_8_penguin_doll", "1");
                mInfoController.SetItemDiable("item_1_8_penguin_doll");
            }
        }
    }
}
