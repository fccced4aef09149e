/*
 * Acting plays a sound and shows a character message with the ari_smile portrait; the callback tag
 * passed with it has no branch in this class.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_6_penguin : csEventObjectBase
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
            AudioController.Play("sound_1_36_dolly");
            mPlayController.ShowCharacterMessagePopup(LO.String("text_1_6_4"), "ari_smile", this, "Fucksuck");
        }
    }
}
