/*
 * Shows text_3_3_8 on ACTION, but only once GETFeedingRoomKey_3_5 is Y; before that the
 * interaction is silent. It has the same logic as the fish message event, keyed on a different
 * flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_3_bloodfish : csEventObjectBase
{
    public csEvent_3_3_bloodfish()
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
            string _ok = mInfoController.GetStringData("GETFeedingRoomKey_3_5");

            if( _ok == "Y")
            {
                mPlayController.ShowMessagePopup(LO.String("text_3_3_8"), null, string.Empty);
            }
        }
    }

}
