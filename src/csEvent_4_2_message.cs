/*
 * Shows a configurable inspection chain. ACTION plays a snow sound and shows mFirstMessage,
 * EVENT_1 offers confirm or nothing, and EVENT_2 shows mResultMessage as a centered message tagged
 * EVENT_3. Both fields hold keys passed to LO.String and default to empty strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_2_message : csEventObjectBase
{
    public string mFirstMessage = string.Empty;
    public string mResultMessage = string.Empty;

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
                LO.String(mFirstMessage), this, "EVENT_1");
        }
        else if (_tag == "EVENT_1")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_confirmation"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            // In EVENT_2 only the first option shows the result message.
            mPlayController.ShowActionPopup(selectList, this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            // RESULT must be in _info; the indexer throws KeyNotFoundException if it is absent.
            string result = _info["RESULT"];
            if (result == "0")
            {
                mPlayController.ShowCenterMessageSingle(
                    LO.String(mResultMessage), this, "EVENT_3", "1");
            }
        }

    }
}
