/*
 * Steps through a dialogue by tag. ACTION shows text_4_4_7 with no sound, EVENT_1 builds a
 * two-entry menu, and EVENT_2 acts on the chosen index. No game state is changed; it only shows
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Only the first option shows text_4_4_8; "nothing" ends the exchange. The first option uses
/// LO.String rather than LO.SysString.
/// </summary>
public class csEvent_4_4_fishingrod : csEventObjectBase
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
            mPlayController.ShowMessagePopup(
                LO.String("text_4_4_7"), this, "EVENT_1");
        }
        else if (_tag == "EVENT_1")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.String("text_4_4_16"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            // RESULT must be present in _info, else KeyNotFoundException; "0" is the text_4_4_16
            // entry.
            string result = _info["RESULT"];
            if (result == "0")
            {
                // A normal popup rather than a centered one, tagged EVENT_3, which this Listener
                // does not branch on.
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_4_8"), this, "EVENT_3");
            }
        }

    }
}
