/*
 * Runs the cookie pickup as a chain of popups, where each close or choice fires the next tag:
 * ACTION, CookieGet1, OPEN, CookieGet2, CookieGet. Before STAGEONESTART is set, acting only shows
 * a message, and after GETCOOKIE is set it shows nothing. Taking the cookie stores the item, swaps
 * the juice object for its broken version, clears the event on another tile and walks the player
 * to a grid cell. Arrival fires EYEANIMATION, which reveals the eye object and shows a message.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_7_cookie : csEventObjectBase
{
    public GameObject mJuiceObject;
    public GameObject mBrokenJuiceObject;
    public GameObject mEYEObject;
    public csTileInfo mTile_8_5_info;

    Vector2 mTargetPos = new Vector2(3.1f, -1.2f);


    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "ACTION")
        {
            string _stageStart = mInfoController.GetStringData("STAGEONESTART");
            string  _getCookie = mInfoController.GetStringData("GETCOOKIE");
            // The stage-start flag is checked first, so before it is set the early message shows
            // whatever GETCOOKIE holds.
            if (_stageStart == string.Empty)
                mPlayController.ShowMessagePopup(LO.String("text_1_7_10"));
            else if(_getCookie == string.Empty)
            	mPlayController.ShowMessagePopup(LO.String("text_1_7_15"), this, "CookieGet1");
        }

        if (_tag == "CookieGet1")
        {
            List<string> action = new List<string>();
            action.Add(LO.SysString("sys_event_confirmation"));
            action.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(action, this, "OPEN");
        }

        // Only the first choice in the confirmation popup goes on to the item prompt.
        if (_tag == "OPEN")
        {
            string _action = _info["RESULT"];
            if (_action == "0")
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_7_16"), this, "CookieGet2" );
            }
        }

        if (_tag == "CookieGet2")
        {
            List<string> action = new List<string>();
            action.Add(LO.SysString("sys_event_item_get"));
            action.Add(LO.SysString("sys_event_nothing"));
            
            mPlayController.ShowActionPopup(action, this, "CookieGet"); 
        }

        if (_tag == "CookieGet")
        {
            string _action = _info["RESULT"];
            if (_action == "0")
            {
                AudioController.Play("sound_1_40_glass_door");
                // The keypad is hidden before the scripted walk that starts below.
                mPlayController.HideKeyPad();
                mInfoController.SetStringData("GETCOOKIE", "Y");
				
				mInfoController.AddItemCount("item_1_7_cookie", "1");
				mInfoController.SetItemDiable("item_1_7_cookie");
				mInfoController.ItemEnableGetState("item_1_7_cookie");

                AudioController.Play("sound_1_63_broken_bottles");
                mJuiceObject.SetActive(false);
                mBrokenJuiceObject.SetActive(true);
                // This turns off the event on that tile, so it stops responding once the juice is
                // broken.
                mTile_8_5_info.mHaveEvent = false;
                csCharacterNav _char = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
                // The target is grid cell (9,7), facing UP; on arrival the character calls
                // Listener back with EYEANIMATION.
                _char.MoveAndShowDirection(new Vector2(9, 7), "UP", this, "EYEANIMATION");
            }
        }

        if( _tag == "EYEANIMATION")
        {
        	mEYEObject.SetActive(true);
            mPlayController.ShowMessagePopup(LO.String("text_1_7_14"));
        }
    }
}
