/*
 * Shows text_3_3_8 on ACTION only when GETDRIVER_3_6 equals Y; any other value, including empty,
 * leaves the interaction silent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_3_fishMsg : csEventObjectBase
{
    public csEvent_3_3_fishMsg()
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
            string _ok = mInfoController.GetStringData("GETDRIVER_3_6");

            if( _ok == "Y")
            {
                mPlayController.ShowMessagePopup(LO.String("text_3_3_8"), null, string.Empty);
            }
        }
    }

}
