/*
 * Models a dark map with four rocks guarding tiles, a mother object and a fish group, all derived
 * from saved progress. RefreshState reads the queen-light value, the nontruma egg item and four
 * rock-clear values. It then uses SettingEnableMode to switch five tile lists between blocking
 * event tiles and walkable tiles, showing each rock or its light. Once the queen light is set or
 * the egg item is enabled, the whole puzzle is switched off. CheckCurrentHaveSight runs before
 * RefreshState in CustomStart; it sets the shadow, starts a repeating shake in the dark and
 * cancels a running shake once light is available.
 */
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class csTileMap_6_9_Controller : csEventTileMapBase
{
    public GameObject mMotherObject;
    public GameObject mStoneObject1;
    public GameObject mStoneObject2;
    public GameObject mStoneObject3;
    public GameObject mStoneObject4;
    public GameObject mLightObject1;
    public GameObject mLightObject2;
    public GameObject mLightObject3;
    public GameObject mLightObject4;
    public GameObject mFishContainer;
    /// <summary>
    /// mTileContainer1 goes with the mother object. Containers 2 to 5 pair in order with stones and
    /// lights 1 to 4 and with the values Rock_Clear_0 to Rock_Clear_3.
    /// </summary>
    public List<csTileInfo> mTileContainer1 = new List<csTileInfo>();
    public List<csTileInfo> mTileContainer2 = new List<csTileInfo>();
    public List<csTileInfo> mTileContainer3 = new List<csTileInfo>();
    public List<csTileInfo> mTileContainer4 = new List<csTileInfo>();
    public List<csTileInfo> mTileContainer5 = new List<csTileInfo>();

    public override void CustomStart()
    {
        base.CustomStart();
        // 광선 이벤트 발생 체크
        CheckCurrentHaveSight();

        RefreshState();
    }
    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);
        if (_tag == "SettingDoneListener")
        {
            csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
        }

    }

    public void RefreshState()
    {
        bool itemState = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg");

        string queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");
        // The puzzle is live only while the queen-light value is empty and the egg item is not
        // enabled. If either condition fails, every tile list, rock, light, the mother and the
        // fish group go to the off branch.
        if (queenLight == string.Empty && !itemState)
        {
            string rockData1 = mInfoController.GetStringData("Event_6_9_Rock_Clear_0");
            string rockData2 = mInfoController.GetStringData("Event_6_9_Rock_Clear_1");
            string rockData3 = mInfoController.GetStringData("Event_6_9_Rock_Clear_2");
            string rockData4 = mInfoController.GetStringData("Event_6_9_Rock_Clear_3");

            // An empty rock value means the rock still stands, so its tiles get event mode and
            // cannot be walked. Example: with only Rock_Clear_0 and Rock_Clear_2 set,
            // mTileContainer2 and mTileContainer4 become walkable, stones 1 and 3 hide and lights
            // 1 and 3 show.
            SettingEnableMode(mTileContainer2, rockData1 == string.Empty ? true : false);
            SettingEnableMode(mTileContainer3, rockData2 == string.Empty ? true : false);
            SettingEnableMode(mTileContainer4, rockData3 == string.Empty ? true : false);
            SettingEnableMode(mTileContainer5, rockData4 == string.Empty ? true : false);

            mStoneObject1.SetActive(rockData1 == string.Empty ? true : false);
            mStoneObject2.SetActive(rockData2 == string.Empty ? true : false);
            mStoneObject3.SetActive(rockData3 == string.Empty ? true : false);
            mStoneObject4.SetActive(rockData4 == string.Empty ? true : false);

            mLightObject1.SetActive(rockData1 != string.Empty ? true : false);
            mLightObject2.SetActive(rockData2 != string.Empty ? true : false);
            mLightObject3.SetActive(rockData3 != string.Empty ? true : false);
            mLightObject4.SetActive(rockData4 != string.Empty ? true : false);

            // The mother appears and mTileContainer1 takes event mode only when all four rocks are
            // cleared. In the example above the mother stays hidden and its tiles stay walkable.
            if (rockData1 != string.Empty && rockData2 != string.Empty && rockData3 != string.Empty && rockData4 != string.Empty)
            {
                mMotherObject.SetActive(true);
                SettingEnableMode(mTileContainer1, true);
            }
            else
            {
                mMotherObject.SetActive(false);
                SettingEnableMode(mTileContainer1, false);
            }

            mFishContainer.SetActive(true);
        }
        else
        {
            SettingEnableMode(mTileContainer1, false);
            SettingEnableMode(mTileContainer2, false);
            SettingEnableMode(mTileContainer3, false);
            SettingEnableMode(mTileContainer4, false);
            SettingEnableMode(mTileContainer5, false);

            mMotherObject.SetActive(false);
            mStoneObject1.SetActive(false);
            mStoneObject2.SetActive(false);
            mStoneObject3.SetActive(false);
            mStoneObject4.SetActive(false);
            mLightObject1.SetActive(false);
            mLightObject2.SetActive(false);
            mLightObject3.SetActive(false);
            mLightObject4.SetActive(false);

            mFishContainer.SetActive(false);
        }
    }

    /// <summary>
    /// Event mode and movement are always opposite: true gives mHaveEvent true and mEnableMove
    /// false, and false gives the reverse. An empty list is left unchanged.
    /// </summary>
    public void SettingEnableMode(List<csTileInfo> _container, bool _eventState)
    {
        for (int i = 0; i < _container.Count; i++)
        {
            csTileInfo tileObject = _container[i];
            tileObject.mEnableMove = !_eventState;
            tileObject.mHaveEvent = _eventState;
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
            //카메라 쉐이크 이벤트가 있으면 제거
            if (IsInvoking("ShakeScreen"))
            {
                CancelInvoke("ShakeScreen");
            }
        }
        else
        {
            // 어두운 것 표현
            mPlayController.SetEnableShadow(true);

            // 조명이 없을 경우 카메라 떨림 효과 추가 후 조명 체크
            bool itemState = mInfoController.ItemEnableGetState("item_6_9_anglerfish_lamp");
            if (!itemState)
            {
                // The first shake comes after 0.3 s and then every 0.3 s, until a later call
                // reaches the lit branch above and cancels it.
                InvokeRepeating("ShakeScreen", 0.3f, 0.3f);
            }
        }
    }

    public void ShakeScreen()
    {
        mPlayController.ShakeScreen(true);
    }
}
