/*
 * Runs a three-step dialogue for a wall painting. An action opens a message, and its callback asks
 * whether to examine the painting. Choosing the first option shows a second text. Each popup is
 * given this object and the tag of the next step, which Listener then handles.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_3_fresco 
/// 5 스테이지 2(3) 맵 벽화. 
/// </summary>
public class csEvent_3_3_fresco : csEventObjectBase {
   
    // Use this for initialization
    public csEvent_3_3_fresco() {
    }       

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            mPlayController.ShowMessagePopup(LO.String("text_3_3_2"), this, "AskRead");
        } else if(_tag == "AskRead") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_confirmation"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "Read");
        } else if(_tag == "Read") {
            string result = _info["RESULT"];
            // Any other choice ends the chain and shows nothing.
            if(result == "0") {
                mPlayController.ShowMessagePopup(LO.String("text_3_3_3"), null, string.Empty);
            }
        }
    }    
}
