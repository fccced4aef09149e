/*
 * Runs an inspection chain. ACTION plays an ice-cracking sound and shows text_4_4_10, EVENT_1
 * opens a confirm-or-nothing menu, and EVENT_2 checks the choice and may show a centered message.
 * Nothing is stored, so the chain replays in full on each action.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fixed-text inspection object. Only the first menu option shows text_4_4_11.
/// </summary>
public class csEvent_4_4_message : csEventObjectBase
{
    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            AudioController.Play("sound_4_107_ice_cracking");
            mPlayController.ShowMessagePopup(
                LO.String("text_4_4_10"), this, "EVENT_1");
        }
        else if (_tag == "EVENT_1")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_confirmation"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            // Throws KeyNotFoundException when RESULT is missing; only "0" continues.
            string result = _info["RESULT"];
            if (result == "0")
            {
                mPlayController.ShowCenterMessageSingle(
                    LO.String("text_4_4_11"), this, "EVENT_3", "1");
            }
        }

    }
}
