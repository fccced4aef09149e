/*
 * Hands out the fresh water fish room key once. Acting shows an offer only when HammerCount is "T"
 * and GETFISHKEY_3_6 is still empty, and two chained messages then lead to a get/decline choice.
 * Taking the key sets the flag and adds the key to the inventory. When HammerCount is empty a
 * different text shows, and any other value shows nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_6_LastItem 
/// 5 stage 2(6) 열쇠를 얻습니다. 
/// </summary>
public class csEvent_3_6_LastItem : csEventObjectBase {

    // Use this for initialization
    public csEvent_3_6_LastItem() {
    }
    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            string hammerCount = mInfoController.GetStringData("HammerCount");
            if(hammerCount == "T") {
                string fishKey = mInfoController.GetStringData("GETFISHKEY_3_6");
                // The empty flag is what limits the offer to one take; after taking, it reads "Y"
                // and acting shows nothing.
                if(fishKey == string.Empty) {
                    mPlayController.ShowMessagePopup(LO.String("text_3_6_57"), this, "AskKey");
                }
            } else {
                if(hammerCount == string.Empty) {
                     mPlayController.ShowMessagePopup(LO.String("text_3_6_48"), null, string.Empty);
                }
            }
        } else if(_tag == "AskKey") {
            mPlayController.ShowMessagePopup(LO.String("text_3_6_60"), this, "AnswerKey");
        } else if(_tag == "AnswerKey") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_item_get"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "GetKey");
        } else if(_tag == "GetKey") {
            string result = _info["RESULT"];
            // Declining leaves GETFISHKEY_3_6 empty, so the offer returns on the next action.
            if(result == "0") {
                mInfoController.SetStringData("GETFISHKEY_3_6", "Y");
                mInfoController.AddItemCount("item_3_6_freshwater_fish_room_key", "1");
                mInfoController.SetItemDiable("item_3_6_freshwater_fish_room_key");
            }

        }
    }
}
