/*
 * Turns a look at the waterfall into a death. After a confirm/decline prompt, choosing the first
 * option hides the keypad and shows a question emotion over the player. One second later the
 * player walks to tile (4, 7) facing up, and on arrival a sound plays, mWaterfall_2's sorting
 * order is raised and the character dies. The delay runs through Invoke, which calls
 * GameOverSetting, and that method re-enters Listener with the matching tag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_4_waterfall 
/// 5 stage 2(4) water fall. 
/// </summary>
public class csEvent_3_4_waterfall : csEventObjectBase {
    public SpriteRenderer mWaterfall_2;

    // Use this for initialization
    public csEvent_3_4_waterfall() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            mPlayController.ShowMessagePopup(LO.String("text_3_4_1"), this, "AskWaterfall");
        }

        if(_tag == "AskWaterfall") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_confirmation"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "Check");
        } else if(_tag == "Check") {
            string result = _info["RESULT"];
            if(result == "0") {
                mPlayController.HideKeyPad();
                mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayController.mPlayerObject, 0.3f);
                // Invoke calls GameOverSetting by name after one second, so renaming that method
                // breaks the delay.
                Invoke("GameOverSetting", 1);
            }
        } else if(_tag == "GameOverSetting") {
            csCharacterNav cha = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
            csTileInfo tile = base.gameObject.GetComponent<csTileInfo>();
            tile.mEnableMove = true;
            // The move's callback tag GameOver runs the final step only after the walk ends.
            cha.MoveAndShowDirection(new Vector2(4, 7), "up", this, "GameOver");
        } else if(_tag == "GameOver") {
            AudioController.Play("sound_3_72_cobweb");
            // A higher sortingOrder draws mWaterfall_2 above sprites of lower order in its sorting
            // layer.
            mWaterfall_2.sortingOrder = 30;
            csCharacterController chaController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            chaController.CharacterDie("Default", 0.5f);
        }
    }

    /// <summary>
    /// Takes no arguments so that Invoke can call it; it only forwards the step to Listener.
    /// </summary>
    private void GameOverSetting() {
        Listener("GameOverSetting");
    }
}
