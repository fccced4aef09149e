/*
 * Takes three wooden toys through ITEMUSE events, consuming each one and marking it used. After
 * every item use it rechecks all three marks. When all three are set, it records USEDITEMTOYS and,
 * if USEDITEMBOOKCASE is already Y, tells the tilemap controller to end the game. Acting on the
 * box only plays a sound and shows a message.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_6_toyBox : csEventObjectBase
{
    public csTilemap_1_6_Controller mTilemapController;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ITEMUSE")
        {
            string _itemcode = _info["ITEM"];
            if (_itemcode == "item_1_6_toy_1" || _itemcode == "item_1_6_toy_2" || _itemcode == "item_1_6_toy_3")
            {
                AudioController.Play("sound_1_33_wood_toy");
                mInfoController.SubItemCount(_itemcode, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + _itemcode, "Y");
            }

            // The marks are reread even when the used item was not a toy, so state from earlier
            // uses counts. The end signal here fires only if the bookcase flag was already set
            // before the third toy goes in.
            string _TOY1 = mInfoController.GetStringData("UsedKeyCheck_item_1_6_toy_1");
            string _TOY2 = mInfoController.GetStringData("UsedKeyCheck_item_1_6_toy_2");
            string _TOY3 = mInfoController.GetStringData("UsedKeyCheck_item_1_6_toy_3");
            if (_TOY1 == "Y" && _TOY2 == "Y" && _TOY3 == "Y")
            {
                mInfoController.SetStringData("USEDITEMTOYS", "Y");
                string _USEDBOOKCASE = mInfoController.GetStringData("USEDITEMBOOKCASE");
                if (_USEDBOOKCASE == "Y")
                    mTilemapController.Listener("SetGameEnd");
            }
        }
        else if (_tag == "ACTION")
        {
            AudioController.Play("sound_6_29_wood_box");
            mPlayController.ShowMessagePopup(LO.String("text_1_6_5"), this);
        }
    }
}
