/*
 * Drives one map's slug, key tiles and darkness from saved progress. CustomStart resets the slug
 * animation, then RefreshKeyEnableCheck and CheckCurrentHaveSight read progress values through
 * mInfoController to choose the slug state, unlock mLockedTileContainer and set the shadow.
 * MoveToSlug is the public entry point: it arms every monster, opens the locked tiles and
 * refreshes one key tile. Half a second later InvokingMonsterDelay locks the door, plays a sound
 * and fires the slug's "move" trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_6_6_Controller : csEventTileMapBase
{
    public Animator mSlugAnimator;
    public csEvent_6_6_key mKeyTile1;
    public csEvent_6_6_key2 mKeyTile2;
    public csItemHaveEvent mDoorObect;
    public List<csEvent_6_6_monster> mMonsterContainer = new List<csEvent_6_6_monster>();
    public List<csTileInfo> mLockedTileContainer = new List<csTileInfo>();

    public override void CustomStart()
    {
        base.CustomStart();

        mSlugAnimator.SetTrigger("default");
        RefreshKeyEnableCheck();

        CheckCurrentHaveSight();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);
        if (_tag == "SettingDoneListener")
        {
            csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
        }
    }

    /// <summary>
    /// Any _type other than "2", including the default "1", refreshes mKeyTile1. The 0.5 s Invoke
    /// is queued first, but InvokingMonsterDelay only runs after the loops and the key refresh
    /// below have finished.
    /// </summary>
    public void MoveToSlug(string _type = "1")
    {
        Invoke("InvokingMonsterDelay", 0.5f);

        for (int i = 0; i < mMonsterContainer.Count; i++)
        {
            csEvent_6_6_monster monsterObject = mMonsterContainer[i];
            monsterObject.mIsAttackMode = true;
        }
        for (int i = 0; i < mLockedTileContainer.Count; i++)
        {
            csTileInfo lockTileObject = mLockedTileContainer[i];
            lockTileObject.mEnableMove = true;
        }

        if (_type == "2")
            mKeyTile2.RefreshState();
        else
            mKeyTile1.RefreshState();
    }

    private void InvokingMonsterDelay()
    {
        mDoorObect.mEventState = "LOCK";
        AudioController.Play("sound_8_23_watch_drop");

        mSlugAnimator.SetTrigger("move");
    }

    public void RefreshKeyEnableCheck()
    {
        string ancientFishEgg = mInfoController.GetStringData("item_6_10_ancient_fish_egg_used");
        bool keyState = mInfoController.ItemEnableGetState("item_6_6_tunnel_key");
        // Both conditions are needed. The tunnel key flag alone, or the egg value "Y" alone,
        // leaves the slug on "default" and the locked tiles untouched.
        if (keyState && ancientFishEgg == "Y")
        {
            mSlugAnimator.SetTrigger("moved");
            for (int i = 0; i < mLockedTileContainer.Count; i++)
            {
                csTileInfo lockTileObject = mLockedTileContainer[i];
                lockTileObject.mEnableMove = true;
            }
        }
        else
        {
            mSlugAnimator.SetTrigger("default");
        }
    }

    public void CheckCurrentHaveSight()
    {
        string queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");

        // 이미 가지고 있는지 체크
        string itemCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");
        // Either a lamp in the inventory or any non-empty queen-light value turns the shadow off
        // and skips the shake below.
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
            // Calls ShakeScreen first at 0.3 s and then every 0.3 s (0.3, 0.6, 0.9 ...), and keeps
            // repeating at that interval.
            InvokeRepeating("ShakeScreen", 0.3f, 0.3f);
        }
    }

    public void ShakeScreen()
    {
        mPlayController.ShakeScreen(true);
    }
}
