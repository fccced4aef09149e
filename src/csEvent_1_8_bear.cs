/*
 * Handles a bear that holds a key item. Acting plays a sound once the penguin doll has been taken,
 * and shows a hint until the knife has been used. Using the knife runs a chain: BearDie shows the
 * blood object, ASKB1Key offers the key, and GETITEM with result "0" consumes the knife, sets the
 * used and key flags, and adds item_1_8_B1_key.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_8_bear : csEventObjectBase
{
    public GameObject mBloodBearObject;
    public csItemHaveEvent mTile_14_6_event;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            string  _canGetKey = mInfoController.GetStringData("TILEMAP_1_8_PENGUIN_GET");
            if (_canGetKey == "Y")
            {
                AudioController.Play("sound_1_41_bag");
                string _usedKnife = mInfoController.GetStringData("USEDITEMRUSTYKNIFE");
                if( _usedKnife == string.Empty )
                    mPlayController.ShowMessagePopup(LO.String( "text_1_8_8" ), this );
            }
        }



        if (_tag == "ITEMUSE")
        {
            string _item = _info["ITEM"];
            // Other items do nothing here; the knife is removed only later, when the GETITEM
            // choice is accepted.
            if (_item == "item_1_7_rusty_knife")
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_8_17"), this, "BearDie");
            }
        }
        else if( _tag == "BearDie" )
        {
            AudioController.Play("sound_1_42_bag_kill");
            mBloodBearObject.SetActive(true);
            mPlayController.ShowMessagePopup(LO.String("text_1_8_19"), this, "ASKB1Key");
        }
        else if( _tag == "ASKB1Key" )
        {
            AudioController.Play("sound_3_69_ant_catch");
            List<string> _Action = new List<string>();
            _Action.Add(LO.SysString("sys_event_item_get"));
            _Action.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_Action, this, "GETITEM");
        }
        else if (_tag == "GETITEM")
        {
            string _RESULT = _info["RESULT"];

            if (_RESULT == "0")
            {
                mInfoController.SubItemCount("item_1_7_rusty_knife", "1");
                mInfoController.SetStringData("UsedKeyCheck_item_1_7_rusty_knife", "Y");
                mInfoController.SetStringData("USEDITEMRUSTYKNIFE", "Y");
                mInfoController.SetStringData("item_1_8_B1_key", "Y");
                mInfoController.AddItemCount( "item_1_8_B1_key", "1" );
                mInfoController.SetItemDiable("item_1_8_B1_key");
            }
            // These two lines run whatever the choice was, so the message shows and the linked
            // tile's event is unlocked even when the player declines the key.
            mPlayController.ShowMessagePopup(LO.String("text_1_8_15"));
            mTile_14_6_event.mEventState = "UNLOCK";
        }
    }
}
