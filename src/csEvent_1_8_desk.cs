/*
 * After STAGEONESTART is set, acting on the desk steps it through three states, tracked by which
 * child object is active. The first step goes from state 2 to state 1, and the next goes from
 * state 1 to the OK state. That second step shakes the screen and shows a message whose close
 * fires FALLOBJECT. FALLOBJECT swaps the standing doll and tree for fallen ones, sets
 * FALLOBJECT_OK and blocks two tiles; after that, acting does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_8_desk : csEventObjectBase
{
    public GameObject mUnderDesk_OK;
    public GameObject mUnderDesk_1;
    public GameObject mUnderDesk_2;

    public GameObject mStandDollObject;
    public GameObject mStandTreeObject;
    public GameObject mFallDollObject;
    public GameObject mFallTreeObject;

    public csTileInfo mTile_4_3_info;
    public csTileInfo mTile_4_4_info;

    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            string _stagestart = mInfoController.GetStringData("STAGEONESTART");
            if (_stagestart == "Y")
            {
                string _fallobject = mInfoController.GetStringData("FALLOBJECT_OK");
                if (_fallobject == string.Empty)
                {
                    AudioController.Play("sound_1_43_display");
                    // State 1 is checked first, so each action advances only one step. For
                    // example, a desk starting in state 2 needs two actions before the objects
                    // fall.
                    if (mUnderDesk_1.activeSelf == true)
                    {
                        mUnderDesk_OK.SetActive(true);
                        mUnderDesk_1.SetActive(false);
                        mPlayController.ShakeScreen(false);
                        mPlayController.ShowMessagePopup(LO.String("text_1_8_14"), this, "FALLOBJECT");
                    }
                    else if (mUnderDesk_2.activeSelf == true)
                    {
                        mUnderDesk_1.SetActive(true);
                        mUnderDesk_2.SetActive(false);
                    }
                }
            }
        }

        if (_tag == "FALLOBJECT")
        {
            AudioController.Play("sound_4_81_hammer_get");
            mStandDollObject.SetActive(false);
            mStandTreeObject.SetActive(false);
            mFallDollObject.SetActive(true);
            mFallTreeObject.SetActive(true);

            mInfoController.SetStringData("FALLOBJECT_OK", "Y");
            mTile_4_3_info.mEnableMove = false;
            mTile_4_4_info.mEnableMove = false;
        }
    }
}
