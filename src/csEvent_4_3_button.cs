/*
 * Handles a push switch whose slot, mButtonIndex, defaults to 0 unless set on the component.
 * ACTION, EVENT_2 and EVENT_3 form the same message, push-menu and press chain as the other button
 * events, with the pressed state held in mSubTileController. Choosing push also tells
 * mTileController to try an ice drop before the button attempt, whether or not that attempt
 * succeeds. RefreshButtonObject, called at start and after every tag, hides mButtonObject while
 * the slot is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_3_button : csEventObjectBase
{
    public csTileMap_4_3_Controller mTileController;
    public csTileMap_4_Common mSubTileController;

    public int mButtonIndex;

    public GameObject mButtonObject;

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
                    LO.String("text_4_3_1"), this, "EVENT_2");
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
            // Throws KeyNotFoundException if the callback omits RESULT; "0" means the first entry,
            // push.
            string result = _info["RESULT"];

            if (result == "0")
            {
                AudioController.Play("sound_3_106_Button_Push");

                // Sent on every push, before the press check, so the ice drop is attempted even
                // when TryToButtonIndex then fails.
                mTileController.Listener("TryIceDrop");

                // Only the failure text depends on this check: text_4_1_7 on a first press,
                // text_4_1_8 otherwise.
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


        // Runs whatever the tag, keeping the visual in step with mSubTileController.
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
