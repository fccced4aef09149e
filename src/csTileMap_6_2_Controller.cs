/*
 * Sets up a map where shadow depends on the player's light source. It puts two door events into
 * the "LOCK" state from story flags and plays a bell sound that OnDisable stops. After setup,
 * Listener schedules a zombie spawn and, in boss mode, a boss spawn and its music. Both spawns
 * share mMonster, so whichever runs first blocks the other: in boss mode the boss fills it at 1.5
 * s and the zombie call at 4.0 s returns.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class csTileMap_6_2_Controller : csEventTileMapBase
{
    public GameObject mMonster;

    /// <summary>
    /// Set to "LOCK" when the zombie flag is "Y".
    /// </summary>
    public csItemHaveEvent mLockDoorLastMonster;
    /// <summary>
    /// Set to "LOCK" when Event_Ending_Boss_Danger_Mode is "Y".
    /// </summary>
    public csItemHaveEvent mLockBossMonster;

    public override void CustomStart()
    {
        base.CustomStart();
        // Shadow is turned on first. CheckCurrentHaveSight may turn it off straight away.
        mPlayController.SetEnableShadow(true);

        CheckCurrentHaveSight();

        var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
        if (createdMon == "Y")
        {
            mLockDoorLastMonster.mEventState = "LOCK";
        }

        var bossMode = mInfoController.GetStringData("Event_Ending_Boss_Danger_Mode");
        if (bossMode == "Y")
        {
            mLockBossMonster.mEventState = "LOCK";
        }

        AudioController.Play("sound_6_34_tollbell");
    }


    /// <summary>
    /// Stops the bell started in CustomStart if it is still playing when the component is disabled.
    /// </summary>
    private void OnDisable()
    {
        if (AudioController.IsPlaying("sound_6_34_tollbell"))
        {
            AudioController.Stop("sound_6_34_tollbell");
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "SettingDoneListener")
        {
            // The zombie call is scheduled in every case. CreatMonsterZombie's own checks decide
            // whether it spawns.
            Invoke("CreatMonsterZombie", 4.0f);
            var isBoss = mInfoController.GetStringData("Event_Ending_Boss_Danger_Mode");
            if (isBoss == "Y")
            {
                Invoke("CreateMonsterBoss", 1.5f);
                csBGMManager.GetInstance().PlayBGM("BGM_Beethoven_Ode_To_Joy");
            }
            else
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
            }
        }
    }

    /// <summary>
    /// Light comes from holding at least one lamp or from a non-empty queen light flag, and either
    /// one turns shadow off. With neither, shadow is on and, if the lamp item is not enabled, the
    /// screen shakes every 0.3 s from 0.3 s on. Example: count "0", empty flag and lamp not enabled
    /// give shadow plus shaking; count "0" with the lamp enabled gives shadow only.
    /// </summary>
    public void CheckCurrentHaveSight()
    {
        var queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");

        var itemCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");

        // The count arrives as a string. int.Parse throws on an empty or non-numeric value.
        if (int.Parse(itemCount) > 0 || queenLight != string.Empty)
        {
            mPlayController.SetEnableShadow(false);
        }
        else
        {
            mPlayController.SetEnableShadow(true);
            var enableState = mInfoController.ItemEnableGetState("item_6_9_anglerfish_lamp");
            if (!enableState)
            {
                InvokeRepeating("ShakeScreen", 0.3f, 0.3f);
            }
        }
    }

    public void ShakeScreen()
    {
        mPlayController.ShakeScreen(true);
    }

    /// <summary>
    /// Same spawn as in the 6_11 map: it needs flag "Y" and no monster, and places the zombie at
    /// the player start tile.
    /// </summary>
    public void CreatMonsterZombie()
    {
        var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
        if (createdMon != "Y")
        {
            return;
        }

        if (mMonster != null)
        {
            return;
        }

        var playerTile = mCharController.mPlayerStartTile.GetComponent<csTileInfo>();

        var playController = mPlayObject.GetComponent<csPlayGameController>();
        var mapController = playController.mMapContainer.GetComponent<csTileController>();
        var chracterObject = playController.mPlayerObject;

        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Floor_6_Corpe_Base");
        mMonster.transform.parent = playController.mMapContainer.transform;

        var charController = chracterObject.GetComponent<csCharacterController>();
        var monsterController = mMonster.GetComponent<csMonsterNav>();
        monsterController.mTileController = gameObject.GetComponent<csTileController>();
        monsterController.mStartPosition = mCharController.mPlayerStartTile;
        mMonster.transform.position = monsterController.mStartPosition.transform.position;

        var monsterDirectionController = mMonster.GetComponent<csMonsterDirection>();
        monsterDirectionController.mPlayerObject = chracterObject;
    }

    //boss
    public void CreateMonsterBoss()
    {
        // The boss spawn skips the flag check and only needs mMonster to be empty. It starts at
        // the player start tile like the zombie.
        if (mMonster != null)
        {
            return;
        }

        var playController = mPlayObject.GetComponent<csPlayGameController>();
        var chracterObject = playController.mPlayerObject;

        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterBoss_Base");
        mMonster.transform.parent = playController.mMapContainer.transform;

        var monsterController = mMonster.GetComponent<csMonsterNav>();
        monsterController.mTileController = gameObject.GetComponent<csTileController>();
        monsterController.mStartPosition = mCharController.mPlayerStartTile;
        mMonster.transform.position = monsterController.mStartPosition.transform.position;

        // The boss prefab receives the player object through csMonsterBossCustom rather than
        // csMonsterDirection.
        var monsterDirectionController = mMonster.GetComponent<csMonsterBossCustom>();
        monsterDirectionController.mPlayerObject = chracterObject;
    }
}
