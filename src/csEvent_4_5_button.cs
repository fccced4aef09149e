/*
 * Operates the button for slot 4 of mSubTileController through the usual tag chain. ACTION shows
 * text_4_5_17 or the pressed message, EVENT_2 opens push or nothing, and EVENT_3 handles the
 * choice. A successful press plays the bridge sound, shows text_4_5_18 and sets
 * Event_4_5_CreateMonster_Mode to "Y" if it is still empty. RefreshButtonObject hides
 * mButtonObject while the slot is pressed, both at start and after every Listener call.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_5_button : csEventObjectBase
{
    public csTileMap_4_Common mSubTileController;
    public csTileMap_4_5_Controller mTileController;

    public GameObject mButtonObject;

    public int mButtonIndex = 4;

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
            if (mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_5_17"), this, "EVENT_2");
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
            // RESULT is required; without it the indexer throws KeyNotFoundException. Only "0",
            // push, proceeds.
            string result = _info["RESULT"];

            if (result == "0")
            {
                // Unlike the other switches, the push sound plays only on this first-press branch.
                // A later attempt goes straight to the result sound.
                if (mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    AudioController.Play("sound_3_106_Button_Push");
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_4_115_bridge_connection", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_5_18"), this, "EVENT_1");

                        // Setting only when empty means a value already stored under this key is
                        // never overwritten by this code, so repeated successes keep it.
                        string modeResult = mInfoController.GetStringData("Event_4_5_CreateMonster_Mode");
                        if (modeResult == string.Empty)
                        {
                            mInfoController.SetStringData("Event_4_5_CreateMonster_Mode", "Y");
                        }

                    }
                    else
                    {
                        // Failure here shows text_4_1_7. The non-first branch below uses
                        // text_4_1_8, which otherwise matches this one, apart from the push sound.
                        AudioController.Play("sound_4_102_WarpDown", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_7"), this, "EVENT_1");
                    }
                }
                else
                {
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_4_115_bridge_connection", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_5_18"), this, "EVENT_1");

                        string modeResult = mInfoController.GetStringData("Event_4_5_CreateMonster_Mode");
                        if (modeResult == string.Empty)
                        {
                            mInfoController.SetStringData("Event_4_5_CreateMonster_Mode", "Y");
                        }
                    }
                    else
                    {
                        AudioController.Play("sound_4_102_WarpDown", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_8"), this, "EVENT_1");
                    }
                }


            }
        }

        // Called for every tag, including ACTION, so the visual catches up with a change made
        // elsewhere.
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
