/*
 * Opens the fish room when its key is used on this object. The key is consumed, three flags record
 * its use, and the linked tile event is turned into a door.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_4_FishRoom 
/// 5 stage 2(4) 열쇠로 물고기방으로 입장합니다. 
/// </summary>
public class csEvent_3_4_FishRoom : csEventObjectBase {
    public csItemHaveEvent mTile_16_8_Event;

    // Use this for initialization
    public csEvent_3_4_FishRoom() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];

            // Any other item is ignored.
            if(item == "item_3_6_freshwater_fish_room_key") {
                mInfoController.SubItemCount(item, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + item, "Y");
                mInfoController.SetStringData("Used_Item_FishKey", "Y");
                mInfoController.SetStringData("item_3_6_freshwater_fish_room_key", "Y");
                // Setting mEventType to "DOOR" on the tile event assigned in the inspector is what
                // changes that tile, so mTile_16_8_Event must be set.
                mTile_16_8_Event.mEventType = "DOOR";
            }
        }
    }
}
