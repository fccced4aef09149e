/*
 * Restores a map's blood cover, slug container and door lock from item states and story flags. It
 * then handles two one-shot pass events and the zombie respawn. Each pass event checks the egg
 * item and its own used flag, writes that flag, and shows a message whose callback tag leads to a
 * follow-up popup. The sight check and the respawn match the 6_3 map.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion

public class csTileMap_6_4_Controller : csEventTileMapBase
{
    /// <summary>
    /// Shown while the tunnel key item is not enabled. RefreshState sets it.
    /// </summary>
    public GameObject mPicBloodCover;

    public GameObject mSlugContainer;

    public csItemHaveEvent mLockDoorLastMonster;

    public GameObject mMonster;

    public override void CustomStart()
    {
        base.CustomStart();

        RefreshState();

        CheckCurrentHaveSight();

        // The slug container is hidden while the slug flag is empty. Otherwise it is shown exactly
        // when the deep water room key item is enabled.
        var type3 = mInfoController.GetStringData("Event_6_5_Enabled_Slug_Type3");

        if (type3 == string.Empty)
        {
            mSlugContainer.SetActive(false);
        }
        else
        {
            var enableState = mInfoController.ItemEnableGetState("item_6_8_deep_water_room_key_head");
            mSlugContainer.SetActive(enableState);
        }
        //checklast
        var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
        // Once the zombie flag is "Y", the door event is put in the "LOCK" state.
        if (createdMon == "Y")
        {
            mLockDoorLastMonster.mEventState = "LOCK";
        }
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        // Runs only while the egg item is not enabled, and only once. The used flag is written
        // before the message, so a repeat of the tag finds it set.
        if (_tag == "EVENT_PASS_23_2")
        {
            var state = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg");
            if (!state)
            {
                var used = mInfoController.GetStringData("EVENT_PASS_23_2_Used");
                if (used == string.Empty)
                {
                    mInfoController.SetStringData("EVENT_PASS_23_2_Used", "Y");
                    mPlayController.ShowCenterMessageSingle(LO.String("text_6_4_5"), this, "EVENT_1", "1");
                }
            }
        }
        else if (_tag == "EVENT_PASS_23_1")
        {
            var state = mInfoController.ItemEnableGetState("item_6_8_nontruma_egg");
            if (!state)
            {
                var used = mInfoController.GetStringData("EVENT_PASS_23_1_Used");
                if (used == string.Empty)
                {
                    mInfoController.SetStringData("EVENT_PASS_23_1_Used", "Y");
                    mPlayController.ShowCenterMessageSingle(LO.String("text_6_4_7"), this, "EVENT_2", "1");
                }
            }
        }
        else if (_tag == "EVENT_1")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_6_4_6"), "ari_basic", this, "EVENT_NOTHING");
        }
        else if (_tag == "EVENT_2")
        {
            mPlayController.ShowMessagePopup(LO.String("text_6_4_15"), this, "EVENT_NOTHING");
        }
        else if (_tag == "SettingDoneListener")
        {
            // The zombie respawn and the music follow the shared monster flag, as in the 6_11 and
            // 6_3 maps.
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

    public void RefreshState()
    {
        var state = mInfoController.ItemEnableGetState("item_6_6_tunnel_key");
        // An enabled key hides the cover; a key that is not enabled shows it.
        mPicBloodCover.SetActive(!state);
    }

    /// <summary>
    /// A lamp count above zero or a non-empty queen light flag turns shadow off. Otherwise shadow
    /// is on and, if the lamp is not enabled, the screen shakes every 0.3 s and the rock fall sound
    /// plays.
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
    /// Spawns the zombie at the player start tile, only when the flag is "Y" and no monster exists
    /// yet.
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
        // The nav component takes this object's tile controller, and the position then comes from
        // the start tile.
        monsterController.mTileController = gameObject.GetComponent<csTileController>();
        monsterController.mStartPosition = mCharController.mPlayerStartTile;
        mMonster.transform.position = monsterController.mStartPosition.transform.position;

        var monsterDirectionController = mMonster.GetComponent<csMonsterDirection>();
        monsterDirectionController.mPlayerObject = chracterObject;
    }
}
