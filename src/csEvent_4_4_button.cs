/*
 * Drives the switch for slot 1 of mSubTileController by default. ACTION shows text_4_4_12 when the
 * slot is unpressed, or the shared pressed text otherwise. EVENT_2 lists push and nothing, and
 * EVENT_3 on push plays the push sound, then calls TryToButtonIndex, with the cooler sound and
 * text_4_1_5 on success or the warp-down sound on failure. CustomStart and every Listener call end
 * in RefreshButtonObject, which shows mButtonObject only while the slot is unpressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_4_button : csEventObjectBase
{
    public csTileMap_4_Common mSubTileController;
    public GameObject mButtonObject;

    public int mButtonIndex = 1;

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
            // Only the unpressed path reaches the push menu. The pressed path's EVENT_1 tag
            // matches no branch below.
            if (mSubTileController.IsButtonPressed(mButtonIndex) == false)
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_4_12"), this, "EVENT_2");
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
            // Requires RESULT in _info, else KeyNotFoundException; "0" is the push entry.
            string result = _info["RESULT"];

            if (result == "0")
            {
                AudioController.Play("sound_3_106_Button_Push");

                // Evaluated before the press attempt. It only selects between failure texts
                // text_4_1_7 and text_4_1_8, since both success paths are identical.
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

        // Called for every tag, so the visual reflects a press as soon as EVENT_3 finishes.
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
