/*
 * Consumes a herring used on this object and then refreshes mTileController. ITEMUSE removes one
 * item_4_5_herring, records Event_4_4_ItemUseInWaterHall as "Y" and raises a black cover. Its
 * EVENT_1 callback plays the waterfall sound, calls RefreshState and lowers the cover.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_4_waterhall : csEventObjectBase
{
    public csTileMap_4_4_Controller mTileController;

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
        }
        else if (_tag == "ITEMUSE")
        {
            string itemName = _info["ITEM"];
            if (itemName == "item_4_5_herring")
            {
                mInfoController.SubItemCount("item_4_5_herring", "1");
                mPlayController.EnableBlackCoverUnderUI(this, "EVENT_1");

                // csEvent_4_4_watermessage reads this key to decide whether it shows text_4_4_15;
                // any other item name leaves it untouched.
                mInfoController.SetStringData("Event_4_4_ItemUseInWaterHall", "Y");
            }
        }
        else if (_tag == "EVENT_1")
        {
            AudioController.Play("sound_3_115_waterfall");
            mTileController.RefreshState();
            mPlayController.DisableBlackCoverUnderUI(this, "EVENT_2");
        }

    }
}
