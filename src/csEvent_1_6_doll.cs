/*
 * Runs a three-step dialogue on a doll. Acting shows a message, and closing it fires READDOLL,
 * which offers a read-or-nothing choice that returns as READ. Only result "0", the first entry in
 * the list, shows the follow-up text; any other result ends the exchange silently.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_6_doll : csEventObjectBase
{
    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            mPlayController.ShowMessagePopup(LO.String("text_1_6_10"), this, "READDOLL");
        }
        else if (_tag == "READDOLL")
        {
            List<string> actionList = new List<string>();
            actionList.Add(LO.SysString("sys_event_read"));
            actionList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(actionList, this, "READ");
        }
        else if (_tag == "READ")
        {
            string _action = _info["RESULT"];
            if (_action == "0")
            {
                mPlayController.ShowMessagePopup(LO.String("text_1_6_11"));
            }
        }
    }
}
