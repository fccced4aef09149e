/*
 * Runs a configurable inspection chain built on two keys passed to LO.String, both empty by
 * default. ACTION plays a carcass sound and shows mFirstMessage, EVENT_1 offers confirm or
 * nothing, and EVENT_2 checks the choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_5_message_1 : csEventObjectBase
{
    public string mFirstMessage = string.Empty;
    public string mResultMessage = string.Empty;


    public override void CustomStart()
    {
        base.CustomStart();
    }

    /// <summary>
    /// _info defaults to null; only EVENT_2 reads it, and only the first option shows
    /// mResultMessage.
    /// </summary>
    public override void Listener(string _tag, Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            AudioController.Play("sound_4_108_carcass");
            mPlayController.ShowMessagePopup(
                LO.String(mFirstMessage), this, "EVENT_1");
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
            // A call with tag EVENT_2 must pass a dictionary holding RESULT. Indexing a null _info
            // throws NullReferenceException, and a missing key throws KeyNotFoundException.
            string result = _info["RESULT"];
            if (result == "0")
            {
                // The centered message is tagged NOTHING, where the similar message scripts pass
                // EVENT_3.
                mPlayController.ShowCenterMessageSingle(
                    LO.String(mResultMessage), this, "NOTHING", "1");
            }
        }

    }
}
