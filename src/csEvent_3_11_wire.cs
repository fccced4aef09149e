/*
 * Presents a wire the player tries to connect. Choosing connect leads to two messages and then
 * sets the WireConnect flag, after which ACTION stays silent. No item is granted; the flag is the
 * only lasting effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_11_wire : csEventObjectBase
{
    public csEvent_3_11_wire()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if(_tag == "ACTION")
        {
            string _ok = mInfoController.GetStringData("WireConnect");
            if(_ok == string.Empty)
            {
                AudioController.Play("sound_3_132_electric_wire");
                mPlayController.ShowMessagePopup(LO.String("text_3_11_1"), this, "wireConnect");
            }
        }
        else if(_tag == "wireConnect")
        {
            List<string> _actionList = new List<string>();
            _actionList.Add(LO.SysString("sys_event_connect"));
            _actionList.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_actionList, this, "Connect");
        }
        else if(_tag == "Connect")
        {
            string _result = _info["RESULT"];
            // Only the first option, connect, continues. The second option ends the chain with the
            // flag still empty, so ACTION offers the choice again.
            if(_result == "0")
            {
                mPlayController.ShowMessagePopup(LO.String("text_3_11_2"), this, "DontConnect");
                
            }
        }
        else if(_tag == "DontConnect")
        {
                // This popup has no listener and an empty tag, so the chain ends here; the flag is
                // set in the same step.
                mPlayController.ShowMessagePopup(LO.String("text_3_11_3"), null, string.Empty);
                mInfoController.SetStringData("WireConnect", "Y");
        }
    }

}
