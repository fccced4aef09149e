/*
 * Acting on the diary plays a hint sound and then shows four localized texts, in order, as one
 * centered multi-page message. The callback tag passed with that message has no branch in this
 * class.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_6_diary : csEventObjectBase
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
            AudioController.Play("sound_0_20_hint_diary");
            List<string> _text = new List<string>();
            _text.Add(LO.String("text_1_6_13"));
            _text.Add(LO.String("text_1_6_14"));
            _text.Add(LO.String("text_1_6_15"));
            _text.Add(LO.String("text_1_6_16"));

            mPlayController.ShowCenterMessageMulti(_text, this,"Fucksuck");
        }
    }
}
