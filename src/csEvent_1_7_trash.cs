/*
 * Gives the rusty knife from a trash can and then sets off a trap. Acting offers the item until
 * the knife flag is set. Choosing result "0" stores the item and calls Listener with CRASHDISPLAY
 * directly, which records that flag and schedules CRASHDISPLAY() two seconds later. That method
 * drops the display with its animator trigger, kills the player unless REVIVE_CHAR is Y, and
 * blocks movement onto the linked tile.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_7_trash : csEventObjectBase
{
    [SerializeField]
    private Animator mDisplayAnimator = null;

    public csTileInfo mTile_5_15_info;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            string _getTargetKey = mInfoController.GetStringData("Map_1_7_rusty_knife_Get");
            if (_getTargetKey == string.Empty)
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_7_17"), this, "GET");
            }
        }




        if (_tag == "GET")
        {
            List<string> action = new List<string>();
            action.Add(LO.SysString("sys_event_item_get"));
            action.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(action, this, "GETITEM");
        }


        if (_tag == "GETITEM")
        {
			string _action = _info["RESULT"];
			if (_action == "0")
			{
                
                AudioController.Play("sound_1_28_trash_can_tap");
                mInfoController.SetStringData("Map_1_7_rusty_knife_Get", "Y");
				mInfoController.AddItemCount("item_1_7_rusty_knife", "1");
				mInfoController.SetItemDiable("item_1_7_rusty_knife");
				Listener("CRASHDISPLAY");
			}
        }
        
        
        
        if( _tag == "CRASHDISPLAY" )
        {
			// Invoke finds the method by its name string, so the public method must keep the name
			// CRASHDISPLAY.
			Invoke("CRASHDISPLAY", 2f);
			mInfoController.SetStringData("CRASHDISPLAY", "Y");
        }
    }
    
    public void CRASHDISPLAY()
    {
        AudioController.Play("sound_2_09_door_kung");
    	mDisplayAnimator.SetTrigger("down");
    	csCharacterController _char = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
        string _revive = mInfoController.GetStringData("REVIVE_CHAR");
        // The player dies only when the revive flag is not Y; the tile below is blocked in both
        // cases.
        if (_revive != "Y")
    	    _char.CharacterDie("Default", 0.5f);
        mTile_5_15_info.mEnableMove = false;
    }
}
