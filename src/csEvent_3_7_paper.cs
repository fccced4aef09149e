/*
 * Lets a note on a tile be read any number of times. Acting shows a message and then a
 * confirm/decline choice, and confirming shows the note picked by mNumber in the centre of the
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_7_paper 
/// 5 stage 2(7) 타일에 있는 종이를 읽어봅니다. 
/// </summary>
public class csEvent_3_7_paper : csEventObjectBase {
    public int mNumber = -1;
    // Use this for initialization
    public csEvent_3_7_paper() {
    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            AudioController.Play("sound_3_127_meat");
            mPlayController.ShowMessagePopup(LO.String("text_3_7_4"), this, "AskPaper");

        } else if(_tag == "AskPaper") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_confirmation"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "CheckPaper");
        } else if(_tag == "CheckPaper") {
            string result = _info["RESULT"];
            if(result == "0") {
                // mNumber 0 picks text_3_7_5 and 1 picks text_3_7_6; any other value leaves
                // textKey empty.
                string textKey = string.Empty;
                if(mNumber == 0) {
                    textKey = "text_3_7_5";
                } else if(mNumber == 1) {
                    textKey = "text_3_7_6";
                }
                mPlayController.ShowCenterMessageSingle(LO.String(textKey), null, string.Empty, string.Empty);
            }
        }
    }
}
