/*
 * Runs a gated push switch on mSubTileController. ACTION plays a window-button sound, then shows
 * text_4_6_1 while slot 9 is unpressed. Once slot 9 is pressed, it shows text_4_6_2 and the push
 * menu for an unpressed own slot, or the shared pressed text. EVENT_3 on the push choice attempts
 * the press. RefreshButtonObject, run at start and after most tags, hides mButtonObject while the
 * own slot is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Switch for button index 10 by default. It reacts only once button 9 is pressed, and a success
/// sets the following-bear danger flag.
/// </summary>
public class csEvent_4_6_button : csEventObjectBase
{
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject;

    public int mButtonIndex = 10;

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
            // Played before the gate check, so the sound is heard even while slot 9 is still
            // unpressed.
            AudioController.Play("sound_3_105_window_Button_Push");

            // Slot 9 is fixed here and does not depend on mButtonIndex, so changing mButtonIndex
            // on the component does not move the gate.
            if (mSubTileController.IsButtonPressed(9) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_6_1"), this, "EVENT_1");
                // Returning here also skips the RefreshButtonObject call at the end of Listener
                // for this tag.
                return;
            }

            if (mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_6_2"), this, "EVENT_2");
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
            // RESULT must be in _info or the indexer throws KeyNotFoundException; "0" is push.
            string result = _info["RESULT"];

            if (result == "0")
            {
                // The push sound plays before the attempt, on success and failure alike.
                AudioController.Play("sound_3_106_Button_Push");

                if (mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    // The first-press check comes before the attempt. The danger flag is written on
                    // every success, whether or not it is already set, and failures play no sound
                    // here.
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_2_79_crash_glass", 100f, 0.1f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_6_3"), this, "EVENT_1");

                        mInfoController.SetStringData("Event_DangerMode_Floor_Follow_Bear", "Y");
                    }
                    else
                    {
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_7"), this, "EVENT_1");
                    }
                }
                else
                {
                    // This branch differs from the first only in its failure text, text_4_1_8
                    // instead of text_4_1_7.
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_2_79_crash_glass", 100f, 0.1f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_6_3"), this, "EVENT_1");

                        mInfoController.SetStringData("Event_DangerMode_Floor_Follow_Bear", "Y");
                    }
                    else
                    {
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_8"), this, "EVENT_1");
                    }
                }


            }
        }

        // Reached for every tag except an ACTION that returned early at the slot 9 gate.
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
