/*
 * Offers the sashimi knife while item_4_5_sashimi_Knife is enabled. ACTION plays a cable sound and
 * shows text_4_5_19, and EVENT_1 opens a take-or-nothing menu. EVENT_2 on the first choice adds
 * one knife, calls SetItemDiable on it and has mTileController refresh its pickup state.
 * csEvent_4_5_line consumes the knife.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_5_item_knife : csEventObjectBase
{
    public csTileMap_4_5_Controller mTileController;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);
        if (_tag == "ACTION")
        {
            // When the state is off, ACTION gives no sound or message.
            bool isItemOn = mInfoController.ItemEnableGetState("item_4_5_sashimi_Knife");

            if (isItemOn == true)
            {
                AudioController.Play("sound_3_133_rusty_cables");
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_5_19"), this, "EVENT_1");
            }
        }
        else if (_tag == "EVENT_1")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_item_get"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            // Throws KeyNotFoundException if RESULT is absent; "0" is the take entry.
            string result = _info["RESULT"];

            if (result == "0")
            {
                mInfoController.AddItemCount("item_4_5_sashimi_Knife", "1");
                mInfoController.SetItemDiable("item_4_5_sashimi_Knife");
                mTileController.RefreshGetItemState();
            }

        }

    }
}
