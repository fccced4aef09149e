/*
 * Keeps a door locked until the B3 key is used on it. Acting plays a lock sound and a message.
 * Using the key sets Tile_6_Enter, consumes the key and turns this object's csItemHaveEvent into
 * an unlocked door.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_5_Enter 
/// 5 stage 2(5) 들어갈때 열쇠가 필요하다. 
/// </summary>
public class csEvent_3_5_Enter : csEventObjectBase {

    // Use this for initialization
    public csEvent_3_5_Enter() {

    }

    /// <summary>
    /// Unlike the other events here, neither CustomStart nor Listener calls the base class.
    /// </summary>
    public override void CustomStart() { }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        if(_tag == "ACTION") {
            AudioController.Play("sound_0_19_door_lock_already");
            mPlayController.ShowMessagePopup(LO.String("text_1_1_16"), null, string.Empty);
        }
        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];
            if(item == "item_3_10_B3_key") {
                mInfoController.SetStringData("Tile_6_Enter", "Y");
                mInfoController.SubItemCount("item_3_10_B3_key", "1");
                csItemHaveEvent current = base.gameObject.GetComponent<csItemHaveEvent>();
                current.mEventType = "DOOR";
                current.mEventState = "UNLOCK";
            }
        }
    }

}
