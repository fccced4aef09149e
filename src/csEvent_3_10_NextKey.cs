/*
 * Guards a key behind something that must be burned with the lighter, and the lighter is accepted
 * only after CreateSnake_3_1 is Y. ACTION branches on two flags. If the key is not taken and the
 * lighter is used, ACTION calls Listener itself with NextKeyGetAsk. If neither is set, it shows
 * text_3_10_1. If the key is taken, it shows text_3_10_16. Using the lighter walks through
 * UsedItem, NextKeyGetAsk, AskNextKey and GetNextKey by popup tags, and choosing the first option
 * grants the B3 key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_10_NextKey : csEventObjectBase
{
    public csEvent_3_10_NextKey()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        // Unlike most events here, base.Listener is not called.
        if(_tag == "ACTION")
        {
            string _ok = mInfoController.GetStringData("GETNextKey_3_10");
            string _used = mInfoController.GetStringData("Used_Item_Lighter");
            // If the key flag is empty and the lighter flag holds a value other than Y or empty,
            // no branch matches and ACTION shows nothing; the same happens if the key flag holds
            // anything but empty or Y.
            if(_ok == string.Empty && _used == "Y")
            {
                AudioController.Play("sound_1_28_trash_can_tap");
                // The direct call passes null info, which is allowed because the NextKeyGetAsk
                // branch does not read info.
                Listener("NextKeyGetAsk", null);
            }
            else if(_ok == string.Empty && _used == string.Empty)
            {
                mPlayController.ShowMessagePopup(LO.String("text_3_10_1"), null, string.Empty);
            }
            else if(_ok == "Y")
            {
                mPlayController.ShowMessagePopup(LO.String("text_3_10_16"), null, string.Empty);
            }
        }

        if(_tag == "ITEMUSE")
        {
            string _ok = mInfoController.GetStringData("CreateSnake_3_1");
            // Until the snake flag is Y, using the lighter here is ignored and the item is kept.
            if(_ok == "Y")
            {
                string _item = _info["ITEM"];
                if(_item == "item_3_7_lighter")
                {
                    mInfoController.SubItemCount("item_3_7_lighter", "1");
                    mInfoController.SetStringData("UsedKeyCheck_" + _item, "Y");
                    mInfoController.SetStringData("Used_Item_Lighter", "Y");
                    mPlayController.ShowMessagePopup(LO.String("text_3_2_1"), this, "UsedItem");
                }
            }
        }
        else if(_tag == "UsedItem")
        {
            AudioController.Play("sound_3_125_burn_web");
            mPlayController.ShowMessagePopup(LO.String("text_3_10_13"), this, "NextKeyGetAsk");
        }
        // A separate if rather than else if; no tag matches two branches, so only one runs per
        // call.
        if(_tag == "NextKeyGetAsk")
        {
            mPlayController.ShowMessagePopup(LO.String("text_3_10_15"), this, "AskNextKey");
        }
        else if(_tag == "AskNextKey")
        {
            List<string> _actionList = new List<string>();
            _actionList.Add(LO.SysString("sys_event_item_get"));
            _actionList.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_actionList, this, "GetNextKey");
        }
        else if(_tag == "GetNextKey")
        {
            string _result = _info["RESULT"];
            if(_result == "0")
            {
                mInfoController.SetStringData("GETNextKey_3_10", "Y");
                mInfoController.AddItemCount("item_3_10_B3_key", "1");
                mInfoController.SetItemDiable("item_3_10_B3_key");
            }
        }
    }

}
