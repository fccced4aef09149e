/*
 * Shows one of several leaf notes chosen by mLeafNum. Acting plays a grass sound and, for a set
 * number, a message that leads to a read/decline choice. Reading shows the centred text for leaf
 * 0, 1 or 2. Leaf 2 has its own intro text, and every other number except -1 shares a second one,
 * though reading shows text only for 0, 1 and 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_6_leaf : csEventObjectBase {
    /// <summary>
    /// With -1, acting plays only the sound and no message follows.
    /// </summary>
    public int mLeafNum = -1;

    // Use this for initialization
    public csEvent_3_6_leaf() {
    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            AudioController.Play("sound_5_70_grass");
            if(mLeafNum != 2 && mLeafNum != -1) {
                mPlayController.ShowMessagePopup(LO.String("text_3_6_50"), this, "AskRead");
            } else if(mLeafNum == 2 && mLeafNum != -1) {
                mPlayController.ShowMessagePopup(LO.String("text_3_6_53"), this, "AskRead");
            }

        } else if(_tag == "AskRead") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_read"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "Read");
        } else if(_tag == "Read") {
            // RESULT is checked for each leaf; "0" is the read choice, and any other choice shows
            // nothing.
            if(mLeafNum == 0) {
                string result = _info["RESULT"];
                if(result == "0") {
                    mPlayController.ShowCenterMessageSingle(LO.String("text_3_6_51"), null, string.Empty, string.Empty);
                }
            } else if(mLeafNum == 1) {
                string result = _info["RESULT"];
                if(result == "0") {
                    mPlayController.ShowCenterMessageSingle(LO.String("text_3_6_52"), null, string.Empty, string.Empty);
                }
            } else if(mLeafNum == 2) {
                string result = _info["RESULT"];
                if(result == "0") {
                    mPlayController.ShowCenterMessageSingle(LO.String("text_3_6_54"), null, string.Empty, string.Empty);
                }
            }
        }


    }
}
