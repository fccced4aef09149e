/*
 * Controls a map with a falling stone and a monster container, both driven by story flags and item
 * states. CustomStart restores the stone and the tile blocking from saved flags and sets the
 * container's visibility. SettingDoneListener plays the stone drop the first time its conditions
 * hold, then schedules the zombie respawn and picks the music. Each branch that shows the stone
 * also blocks the listed tiles through RockTileState, and each branch that hides it opens them.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class csTileMap_6_3_Controller : csEventTileMapBase
{
    public Animator mStoneAnimator;

    public GameObject mMonsterContainer;
    public GameObject mMonster;
    /// <summary>
    /// Tiles under the stone. RockTileState sets their mEnableMove together.
    /// </summary>
    public List<csTileInfo> mTileContainer = new List<csTileInfo>();

    public override void CustomStart()
    {
        base.CustomStart();
        CheckCurrentHaveSight();

        var stoneDrop = mInfoController.GetStringData("Event_6_3_Stone_Droped");
        var head = mInfoController.GetStringData("Event_6_5_Enabled_Slug_Type3");
        var enemyOpen = mInfoController.ItemEnableGetState("item_6_8_deep_water_room_key_head");
        // Both flags at "Y" mean the drop already happened, so the stone shows in its settled
        // "droped" state and the tiles are blocked. Otherwise the stone is hidden and the tiles
        // are open.
        if (head == "Y" && stoneDrop == "Y")
        {
            mStoneAnimator.gameObject.SetActive(true);
            mStoneAnimator.SetTrigger("droped");
            RockTileState(false);
        }
        else
        {
            mStoneAnimator.gameObject.SetActive(false);
            RockTileState(true);
        }

        // The container shows only when the slug flag is "Y" and the deep water room key item is
        // enabled.
        if (head == "Y" && enemyOpen)
        {
            mMonsterContainer.SetActive(true);
        }
        else
        {
            mMonsterContainer.SetActive(false);
        }
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "SettingDoneListener")
        {
            var stoneDrop = mInfoController.GetStringData("Event_6_3_Stone_Droped");

            var head = mInfoController.GetStringData("Event_6_5_Enabled_Slug_Type3");
            var enemyOpen = mInfoController.ItemEnableGetState("item_6_8_deep_water_room_key_head");

            // First visit with the slug flag set. The stone flag is saved before the "drop"
            // animation so later loads take the settled branch. Example: with head "Y" and
            // stoneDrop empty on entry, CustomStart left the stone hidden; here it drops and
            // blocks the tiles, and the next load shows "droped".
            if (stoneDrop == string.Empty && head == "Y")
            {
                mInfoController.SetStringData("Event_6_3_Stone_Droped", "Y");
                mStoneAnimator.gameObject.SetActive(true);
                mStoneAnimator.SetTrigger("drop");
                RockTileState(false);
            }
            else if (stoneDrop == "Y")
            {
                mStoneAnimator.gameObject.SetActive(true);
                mStoneAnimator.SetTrigger("droped");
                RockTileState(false);
            }
            else
            {
                mStoneAnimator.gameObject.SetActive(false);
                RockTileState(true);
            }

            // The zombie respawn and the music both follow the shared
            // Event_6_11_BeginMonsterCreated flag.
            Invoke("CreatMonsterZombie", 0.5f);

            var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
            if (createdMon == "Y")
            {
                csBGMManager.GetInstance().PlayBGM("BGM_monster");
            }
            else
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
            }
        }
    }

    /// <summary>
    /// Same light rule as the 6_2 map, with the rock fall sound added in the shaking case.
    /// OnDisable stops that sound.
    /// </summary>
    public void CheckCurrentHaveSight()
    {
        var queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");

        var itemCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");

        // int.Parse throws if the count string is empty or not a number.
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
                AudioController.Play("sound_4_82_hammer_get_rock_fall");
            }
        }
    }

    private void OnDisable()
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

    /// <summary>
    /// Sets walkability on every listed tile. An empty list does nothing.
    /// </summary>
    public void RockTileState(bool _enableMove)
    {
        for (var i = 0; i < mTileContainer.Count; i++)
        {
            var tileInfo = mTileContainer[i];
            tileInfo.mEnableMove = _enableMove;
        }
    }

    /// <summary>
    /// Same respawn as the 6_2 map: flag "Y", no existing monster, and placement on the player
    /// start tile.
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
}
