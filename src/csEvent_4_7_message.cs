/*
 * Shows text_4_7_1 on ACTION, then on its AskCheck callback opens a confirm-or-nothing menu whose
 * result arrives under Check. No sound is played and no state is stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This uses the tags AskCheck and Check instead of EVENT_n. Only the first option shows
/// text_4_7_2.
/// </summary>
public class csEvent_4_7_message : csEventObjectBase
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
                LO.String("text_4_7_1"), this, "AskCheck");
        }
        else if (_tag == "AskCheck")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_confirmation"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "Check");
        }
        else if (_tag == "Check")
        {
            // RESULT must be present, or the indexer throws KeyNotFoundException.
            string result = _info["RESULT"];
            if (result == "0")
            {
                // Unlike the other message scripts, this passes null instead of this, with empty
                // tag strings, so no tag is handed back to this object.
                mPlayController.ShowCenterMessageSingle(
                    LO.String("text_4_7_2"), null, string.Empty, string.Empty);
            }
        }

    }
}
