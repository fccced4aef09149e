/*
 * Shows a centered message each time the object is acted on. The first read is recorded in
 * Event_2_1_Object_MessageRead, which is written once and then left as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_2_1_Message : csEventObjectBase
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
            string  _readed = mInfoController.GetStringData("Event_2_1_Object_MessageRead");
            if( _readed == string.Empty )
                mInfoController.SetStringData("Event_2_1_Object_MessageRead", "Y");

		    mPlayController.ShowCenterMessageSingle(LO.String("text_2_1_10"), this );
        }
    }
}
