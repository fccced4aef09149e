/*
 * On every ACTION it plays a water sound. It then shows text_4_4_15 only when
 * Event_4_4_ItemUseInWaterHall is "Y", the flag csEvent_4_4_waterhall sets after a herring is
 * used.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_4_watermessage : csEventObjectBase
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
            AudioController.Play("sound_3_111_water");

            string isEnableMode = mInfoController.GetStringData("Event_4_4_ItemUseInWaterHall");
            // Any other value leaves just the sound.
            if (isEnableMode == "Y")
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_4_15"), this, "EVENT_1");
            }
        }

    }
}
