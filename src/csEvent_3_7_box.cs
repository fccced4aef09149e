/*
 * Gives the lighter from a box, but only after GETFISHKEY_3_6 is set; before that, acting shows a
 * plain text. Afterwards, while GETLighter_3_7 is empty, a confirm/decline prompt follows, and
 * confirming swaps mOpenBox for mEmptyBox, sets the flag and adds the lighter. Once the lighter is
 * taken, acting does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_7_box : csEventObjectBase {
    /// <summary>
    /// Shown until the lighter is taken, then hidden while mEmptyBox is shown.
    /// </summary>
    public GameObject mOpenBox;
    public GameObject mEmptyBox;
    

    // Use this for initialization
    public csEvent_3_7_box() {
    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            string fishKey = mInfoController.GetStringData("GETFISHKEY_3_6");
            if(fishKey == string.Empty) {
                AudioController.Play("sound_3_126_styrofoam");
                mPlayController.ShowMessagePopup(LO.String("text_3_7_7"), null, string.Empty);
            } else {
                string lighter = mInfoController.GetStringData("GETLighter_3_7");
                if(lighter == string.Empty) {
                    AudioController.Play("sound_3_126_styrofoam");
                    mPlayController.ShowMessagePopup(LO.String("text_3_7_4"), this, "AskItem");                                       
                }
            }
        } else if(_tag == "AskItem") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_confirmation"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "GetLighter");
        } else if(_tag == "GetLighter") {
            string result = _info["RESULT"];
            // Declining changes nothing, so the prompt comes back on the next action.
            if(result == "0") {
                mEmptyBox.SetActive(true);
                mOpenBox.SetActive(false);
                mInfoController.SetStringData("GETLighter_3_7", "Y");
                mInfoController.AddItemCount("item_3_7_lighter", "1");
                mInfoController.SetItemDiable("item_3_7_lighter");
            }
        }
    }
}
