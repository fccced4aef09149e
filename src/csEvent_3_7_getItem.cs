/*
 * Serves two pickups from one script, chosen by mNumber: 0 gives the meat and 1 the safety hammer,
 * each only once. Acting shows a message and then a confirm/decline choice while that item's flag
 * is empty. Confirming sets the flag and adds the item to the inventory.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_7_getItem 
/// 5 stage 2(7) 맵 아이템 획득. 
/// </summary>
public class csEvent_3_7_getItem : csEventObjectBase {
    /// <summary>
    /// Any value other than 0 or 1, including the default -1, makes acting do nothing.
    /// </summary>
    public int mNumber = -1;

    // Use this for initialization
    public csEvent_3_7_getItem() {
    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);

        if(_tag == "ACTION") {
            string meat = mInfoController.GetStringData("GETMEAT_3_7");
            string hammer = mInfoController.GetStringData("GETHAMMER_3_7");
            // Each instance checks only its own item's flag, so the hammer spot with mNumber 1
            // ignores GETMEAT_3_7.
            if(meat == string.Empty && mNumber == 0) {
                AudioController.Play("sound_3_127_meat");
                mPlayController.ShowMessagePopup(LO.String("text_3_7_4"), this, "AskCheck");
            } else if(hammer == string.Empty && mNumber == 1) {
                AudioController.Play("sound_3_127_meat");
                mPlayController.ShowMessagePopup(LO.String("text_3_7_4"), this, "AskCheck");
            }
        }else if (_tag == "AskCheck") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_confirmation"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "GetItem");
   
        } else if (_tag == "GetItem") {
            string result = _info["RESULT"];
            // Declining leaves the flag empty, so the prompt returns on the next action.
            if(result == "0") {
                if(mNumber == 0) {
                    mInfoController.SetStringData("GETMEAT_3_7", "Y");
                    mInfoController.AddItemCount("item_3_7_meat", "1");
                    mInfoController.SetItemDiable("item_3_7_meat");
                } else if(mNumber == 1) {
                    mInfoController.SetStringData("GETHAMMER_3_7", "Y");
                    mInfoController.AddItemCount("item_3_7_safety_hammer", "1");
                    mInfoController.SetItemDiable("item_3_7_safety_hammer");
                }
            }
        }
    }
}
