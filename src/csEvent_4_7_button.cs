/*
 * Runs the push switch for slot 6 of mSubTileController with the shared ACTION, EVENT_2 and
 * EVENT_3 tag chain. A successful press plays the cooler sound, shows text_4_1_5 and calls
 * Event_Map_7_Button_Clear, which records Event_Map_7_Button_Clear as "Y" when it is empty.
 * RefreshButtonObject hides mButtonObject while the slot reports pressed, both at start and after
 * every Listener call.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_7_button : csEventObjectBase
{
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject;
    public int mButtonIndex = 6;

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
                    LO.String("text_4_7_7"), this, "EVENT_2");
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
            // Throws KeyNotFoundException if RESULT is missing; only "0", the push entry, does
            // anything.
            string result = _info["RESULT"];

            if (result == "0")
            {
                // Plays on every push attempt, before the press is tried.
                AudioController.Play("sound_3_106_Button_Push");

                // Read before TryToButtonIndex. The two branches differ only in failure text:
                // text_4_1_7 here and text_4_1_8 below.
                if (mSubTileController.IsButtonFirstPressed(mButtonIndex))
                {
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_3_107_cooler", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), this, "EVENT_1");

                        // Called after the popup request, on both success paths.
                        Event_Map_7_Button_Clear();
                    }
                    else
                    {
                        AudioController.Play("sound_4_102_WarpDown", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_7"), this, "EVENT_1");
                    }
                }
                else
                {
                    if (mSubTileController.TryToButtonIndex(mButtonIndex))
                    {
                        AudioController.Play("sound_3_107_cooler", 100f, 0.2f);
                        mPlayController.ShowMessagePopup(
                            LO.String("text_4_1_5"), this, "EVENT_1");

                        Event_Map_7_Button_Clear();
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

        // Runs for every tag, so a press made in EVENT_3 shows at once.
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

    /// <summary>
    /// Writes the flag only while GetStringData returns an empty string, so a stored value stays
    /// and repeated successes leave it unchanged.
    /// </summary>
    public void Event_Map_7_Button_Clear()
    {
        string clearEvent = mInfoController.GetStringData("Event_Map_7_Button_Clear");
        if (clearEvent == string.Empty)
        {
            mInfoController.SetStringData("Event_Map_7_Button_Clear", "Y");
        }
    }
}
