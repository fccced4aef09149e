/*
 * Sets up a dark map whose eye animation and light depend on the nontruma egg and the anglerfish
 * lamp. CustomStart picks the eye trigger and shows mNontrumaObject only while the slug type-3
 * value is not "Y". Once setup is done, Listener subtracts the full lamp count when the egg item
 * is not enabled and shows a popup. The popup's "EVENT_1" reply stops the shake and reruns the
 * sight check. CheckCurrentHaveSight starts a repeating shake and a rock-fall sound when the map
 * is dark, and OnDisable stops that sound.
 */
using System;
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class csTileMap_6_7_Controller : csEventTileMapBase
{
    public Animator mEyeAnimator;
    public GameObject mNontrumaObject;

    public override void CustomStart()
    {
        base.CustomStart();
        CheckCurrentHaveSight();

        bool itemState = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg");
        if (!itemState)
        {
            mEyeAnimator.SetTrigger("off");
        }
        else
        {
            mEyeAnimator.SetTrigger("open");
        }

        // 눈깔을 처치한 후면 시야 체크를 다시 해야 함
        CheckCurrentHaveSight();

        // 눈깔과 연결된 넒트차 이벤트 체크
        string eventState = mInfoController.GetStringData("Event_6_5_Enabled_Slug_Type3");
        if (eventState == "Y")
        {
            mNontrumaObject.SetActive(false);
        }
        else
        {
            mNontrumaObject.SetActive(true);
        }
    }

    /// <summary>
    /// The defaults let the listener be called with no arguments, giving an empty tag and a null
    /// info dictionary.
    /// </summary>
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if (_tag == "SettingDoneListener")
        {

            bool itemState = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg");
            if (!itemState)
            {
                string lampCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");
                if (int.Parse(lampCount) > 0)
                {
                    // Passes the whole count read above: with 2 lamps, "2" is subtracted. This
                    // runs only while the egg item is not enabled, on each settle-done event.
                    mInfoController.SubItemCount("item_6_9_anglerfish_lamp", lampCount);
                    mPlayController.ShowMessagePopup(LO.String("text_6_7_2"), this, "EVENT_1");
                }
            }

            csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
        }
        else if (_tag == "EVENT_1")
        {
            // Stops the shake before CheckCurrentHaveSight decides again whether the map is dark.
            mPlayController.ShakeScreen(false);
            CheckCurrentHaveSight();
        }
    }

    public void CheckCurrentHaveSight()
    {
        string queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");

        // 이미 가지고 있는지 체크
        string itemCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");
        if (int.Parse(itemCount) > 0 || queenLight != string.Empty)
        {
            mPlayController.SetEnableShadow(false);
            return;
        }

        // 어두운 것 표현
        mPlayController.SetEnableShadow(true);

        // 조명이 없을 경우 카메라 떨림 효과 추가 후 조명 체크
        bool itemState = mInfoController.ItemEnableGetState("item_6_9_anglerfish_lamp");
        if (!itemState)
        {
            InvokeRepeating("ShakeScreen", 0.3f, 0.3f);
            // The sound starts together with the repeating shake. OnDisable stops it if it is
            // still playing when the component is disabled.
            AudioController.Play("sound_4_82_hammer_get_rock_fall");

        }
    }


    void OnDisable()
    {
        if (AudioController.IsPlaying("sound_4_82_hammer_get_rock_fall"))
        {
            AudioController.Stop("sound_4_82_hammer_get_rock_fall");
        }
    }
    public void ShakeScreen()
    {
        mPlayController.ShakeScreen(true);
    }
}
