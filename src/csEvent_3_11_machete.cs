/*
 * Lets the player take a rusty machete once. While GETMACHETE_3_11 is empty, ACTION shows a
 * message tagged AskMachete, which offers get or nothing. On the first option, GetMachete records
 * the flag, grants the item, shows the blood object and hides the machete object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_11_machete : csEventObjectBase
{
    public GameObject mBloodObject;
    public GameObject mMachete;

    public csEvent_3_11_machete()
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
            string _ok = mInfoController.GetStringData("GETMACHETE_3_11");
            // Once the flag is Y, ACTION shows nothing.
            if(_ok == string.Empty)
            {
                AudioController.Play("sound_3_133_rusty_cables");
                mPlayController.ShowMessagePopup(LO.String("text_3_11_6"), this, "AskMachete");
            }
        }
        else if(_tag == "AskMachete")
        {
            List<string> _actionList = new List<string>();
            _actionList.Add(LO.SysString("sys_event_item_get"));
            _actionList.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_actionList, this, "GetMachete");
        }
        else if(_tag == "GetMachete")
        {
            string _result = _info["RESULT"];
            // Any result other than 0 leaves both objects as they were and the flag empty, so the
            // offer can be repeated.
            if(_result == "0")
            {
                mInfoController.SetStringData("GETMACHETE_3_11", "Y");
                mInfoController.AddItemCount("item_3_11_rusty_machete", "1");
                mInfoController.SetItemDiable("item_3_11_rusty_machete");
                mBloodObject.SetActive(true);
                mMachete.SetActive(false);
            }
        }
    }

}
