/*
 * Runs a three-step inspection. ACTION plays a snow sound and shows text_4_3_3, its callback tag
 * EVENT_1 opens a confirm-or-nothing menu, and EVENT_2 reads the chosen index from _info.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fixed-text inspection object. Only the first option in the menu leads to text_4_3_4.
/// </summary>
public class csEvent_4_3_message : csEventObjectBase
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
            AudioController.Play("sound_4_105_snow");
            mPlayController.ShowMessagePopup(
                LO.String("text_4_3_3"), this, "EVENT_1");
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
            // _info must carry RESULT or the indexer throws KeyNotFoundException. Any value other
            // than "0" ends the exchange with nothing shown.
            string result = _info["RESULT"];
            if (result == "0")
            {
                // The centered message is tagged EVENT_3 with an extra "1" argument; no branch
                // here handles EVENT_3.
                mPlayController.ShowCenterMessageSingle(
                    LO.String("text_4_3_4"), this, "EVENT_3", "1");
            }
        }

    }
}
