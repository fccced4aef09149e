/*
 * Offers the herring pickup while the item is still enabled. ACTION shows text_4_5_20 only if
 * ItemEnableGetState reports the herring on, and EVENT_1 opens a take-or-nothing menu. EVENT_2 on
 * the first choice adds one herring, calls SetItemDiable on it and asks mTileController to refresh
 * its pickup state. csEvent_4_4_waterhall consumes the herring.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_5_item_fish : csEventObjectBase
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
            // When the state is off, ACTION does nothing at all, not even a sound.
            bool isItemOn = mInfoController.ItemEnableGetState("item_4_5_herring");

            if (isItemOn == true)
            {
                AudioController.Play("sound_4_108_carcass");
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_5_20"), this, "EVENT_1");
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
                mInfoController.AddItemCount("item_4_5_herring", "1");
                mInfoController.SetItemDiable("item_4_5_herring");
                mTileController.RefreshGetItemState();
            }

        }

    }
}
