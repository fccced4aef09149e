/*
 * Clears a bush with the rusty machete. Using the machete consumes it and sets
 * Broken_Item_Machete, then a centred message and two chained messages lead to hiding
 * mBushShadowObject and making this tile walkable. Acting shows a text only while
 * Used_Item_Machete is empty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_8_bush 
/// 5 stage 2(8) 수풀의 그림자를 제거합니다. 
/// </summary>
public class csEvent_3_8_bush : csEventObjectBase {
    public GameObject mBushShadowObject;

    // Use this for initialization
    public csEvent_3_8_bush() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);

        if(_tag == "ACTION") {
            string usedMachete = mInfoController.GetStringData("Used_Item_Machete");
            if(usedMachete == string.Empty) {
                mPlayController.ShowMessagePopup(LO.String("text_3_2_4"), null, string.Empty);
            }
        }

        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];
            if(item == "item_3_11_rusty_machete") {
                mInfoController.SubItemCount(item, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + item, "Y");
                mInfoController.SetStringData("Broken_Item_Machete", "Y");
                // The tag UsedItem starts the chain UsedItem, MacheteSub and BushShadow, each step
                // driven by the previous popup's callback.
                mPlayController.ShowCenterMessageSingle(LO.String("text_3_2_1"), this, "UsedItem", "2");
            }
        } else if(_tag == "UsedItem") {
            mPlayController.ShowMessagePopup(LO.String("text_3_2_2"), this, "MacheteSub");
        } else if(_tag == "MacheteSub") {
            mPlayController.ShowMessagePopup(LO.String("text_3_8_1"), this, "BushShadow");
        } else if(_tag == "BushShadow") {
            mBushShadowObject.SetActive(false);
            // The csTileInfo must sit on this same GameObject for the tile to be opened.
            csTileInfo current = base.gameObject.GetComponent<csTileInfo>();
            current.mEnableMove = true;

        }

    }
}
