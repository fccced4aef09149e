/*
 * Runs a push switch tied to slot mButtonIndex (2 by default) of the shared mSubTileController.
 * Listener advances by tag: ACTION shows text_4_2_9 or the already-pressed text, EVENT_2 opens a
 * push-or-nothing menu, and EVENT_3 handles the push choice. On push it plays the push sound and
 * asks TryToButtonIndex to accept the press, playing the cooler sound on success and the warp-down
 * sound on failure. RefreshButtonObject runs in CustomStart and after every Listener call, and
 * hides mButtonObject while the slot is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_2_button : csEventObjectBase
{
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject;

    public int mButtonIndex = 2;

    public override void CustomStart()
    {
        base.CustomStart();

        RefreshButtonObject();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            // An unpressed slot chains to EVENT_2 and the menu. A pressed one shows text_4_1_6
            // tagged EVENT_1, which this Listener does not branch on.
            if (mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_2_9"), this, "EVENT_2");
            }
            else
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_1_6"), this, "EVENT_1");
            }
        }

        if (_tag == "EVENT_2")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_push"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "EVENT_3");
        }

        if (_tag == "EVENT_3")
        {
            // Throws KeyNotFoundException if RESULT is absent; only "0", the push entry,
            // continues.
            string result = _info["RESULT"];

            if (result == "0")
            {
                AudioController.Play("sound_3_106_Button_Push");

                // This is read before TryToButtonIndex runs. The two branches differ only in
                // failure text: text_4_1_7 here and text_4_1_8 below.
                if (mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_3_107_cooler");
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), this, "EVENT_1");
                    }
                    else
                    {
                        AudioController.Play("sound_4_102_WarpDown");
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_7"), this, "EVENT_1");
                    }
                }
                else
                {
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_3_107_cooler");
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), this, "EVENT_1");
                    }
                    else
                    {
                        AudioController.Play("sound_4_102_WarpDown");
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_8"), this, "EVENT_1");
                    }
                }


            }
        }

        // Runs whatever the tag, so a successful press hides the button at once.
        RefreshButtonObject();
    }

    public void RefreshButtonObject()
    {
        if (mSubTileController.IsButtonPressed(mButtonIndex))
        {
            mButtonObject.SetActive(false);
        }
        else
        {
            mButtonObject.SetActive(true);
        }


    }

}
