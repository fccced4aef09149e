/*
 * Reacts to the wire object. ACTION only plays an electric-wire sound. ITEMUSE with
 * item_4_5_sashimi_Knife consumes one knife, sets mTileController.mLockDoorTile's mEventState to
 * UNLOCK and records Event_4_5_First_Clear as "Y".
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_5_line : csEventObjectBase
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
            AudioController.Play("sound_3_132_electric_wire");
        }

        if (_tag == "ITEMUSE")
        {
            string itemName = _info["ITEM"];
            // Other item names fall through with no effect or message.
            if (itemName == "item_4_5_sashimi_Knife")
            {
                AudioController.Play("sound_4_111_chewing_gum");
                mInfoController.SubItemCount("item_4_5_sashimi_Knife", "1");

                mTileController.mLockDoorTile.mEventState = "UNLOCK";

                mInfoController.SetStringData("Event_4_5_First_Clear", "Y");
            }


        }

    }
}
