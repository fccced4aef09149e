/*
 * Lets the player take a landing net once through a four-step chain. While GETLANDINGNET_3_10 is
 * empty, ACTION shows a message tagged ASK. ASK shows a second message tagged AskGet, AskGet
 * offers get or nothing, and GetLandingNet grants the net when the first option is chosen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_10_landingNet : csEventObjectBase
{
    public csEvent_3_10_landingNet()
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
            string _ok = mInfoController.GetStringData("GETLANDINGNET_3_10");
            // Once the flag is Y, ACTION does nothing, so the net cannot be taken twice.
            if(_ok == string.Empty)
            {
                AudioController.Play("sound_3_131_stick_wood_break");
                mPlayController.ShowMessagePopup(LO.String("text_3_10_6"), this, "ASK");
            }
        }
        else if(_tag == "ASK")
        {
            mPlayController.ShowMessagePopup(LO.String("text_3_10_7"), this, "AskGet");
        }
        else if(_tag == "AskGet")
        {
            List<string> _actionList = new List<string>();
            _actionList.Add(LO.SysString("sys_event_item_get"));
            _actionList.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_actionList, this, "GetLandingNet");
        }
        else if(_tag == "GetLandingNet")
        {
            string _result = _info["RESULT"];
            // Result 0 is the get entry. Any other choice leaves the flag empty, so the chain can
            // start over.
            if(_result == "0")
            {
                mInfoController.SetStringData("GETLANDINGNET_3_10", "Y");
                mInfoController.AddItemCount("item_3_10_landing_net", "1");
                mInfoController.SetItemDiable("item_3_10_landing_net");
            }
        }
    }

}
