/*
 * Kills the player who acts on this tile while the stored flag Map_3_River_Switch is "Y". A bite
 * sound and a centred message run first, and that message's callback tag CharDie triggers the
 * death. With any other flag value, including empty, the action does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_3_piranhaDie 
/// 5 스테이지 2(3) 맵 피라나. 
/// </summary>
public class csEvent_3_3_piranhaDie : csEventObjectBase {

    // Use this for initialization
    public csEvent_3_3_piranhaDie() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            string riverSwitch = mInfoController.GetStringData("Map_3_River_Switch");
            if(riverSwitch == "Y") {
                AudioController.Play("sound_3_114_bite");
                mPlayController.ShowCenterMessageSingle(LO.String("text_3_3_11"), this, "CharDie", "1");
            }
        } else if(_tag == "CharDie") {
            csCharacterController chaController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            chaController.CharacterDie("Default", 0.5f);
        }
    }
}
