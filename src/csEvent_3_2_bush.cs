/*
 * Lets the player clear a bush with the machete. Using it sets the used flags and shows a centered
 * message, then a second message. The BushShadow step then hides the shadow object and sets
 * mEnableMove on this tile. ACTION shows a grass message only while the machete has not been used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_2_bush : csEventObjectBase
{
    public GameObject mBushShadowObject;

    public csEvent_3_2_bush()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if(_tag == "ACTION")
        {
            string _usedMachete = mInfoController.GetStringData("Used_Item_Machete");
            // An empty value means the machete is unused; once Y is set, ACTION shows nothing.
            if(_usedMachete == string.Empty)
            {
                AudioController.Play("sound_5_70_grass");
                mPlayController.ShowMessagePopup(LO.String("text_3_2_4"), null, string.Empty);
            }
        }
        if(_tag == "ITEMUSE")
        {
            string _item = _info["ITEM"];
            if(_item == "item_3_11_rusty_machete")
            {
                AudioController.Play("sound_5_70_grass");
                // Unlike the other item uses in these events, the machete's count is not reduced
                // here.
                mInfoController.SetStringData("UsedKeyCheck_" + _item, "Y");
                mInfoController.SetStringData("Used_Item_Machete", "Y");
                mPlayController.ShowCenterMessageSingle(LO.String("text_3_2_1"), this, "UsedItem", "2");
            }
        }
        else if(_tag == "UsedItem")
        {
            mPlayController.ShowMessagePopup(LO.String("text_3_2_2"), this, "BushShadow");
        }
        else if(_tag == "BushShadow")
        {
            mBushShadowObject.SetActive(false);
            // The csTileInfo must be on the same GameObject as this event, or this lookup yields
            // nothing to set.
            csTileInfo _tile = base.gameObject.GetComponent<csTileInfo>();
            _tile.mEnableMove = true;
        }
    }

}
