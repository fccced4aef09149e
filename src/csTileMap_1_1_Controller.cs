/*
 * Sets up floor map 1_1 from saved string flags each time it starts, and runs its scripted scenes.
 * CustomStart reads the prologue, stage-one, door and monster flags and uses them to set the B1
 * entrance animation, red display, alarm bell, door tiles and music, and to schedule the foot
 * monster. Listener runs the opening scene in order: prologueAni, then "CLOSE", then displayNoise
 * through Invoke. It also handles a floor trigger and a trigger that follows the cafe event.
 * CreateMonsterFoot spawns one chasing monster per controller, at a fixed start tile the first
 * time and at the player's start tile after that.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_1_Controller : csEventTileMapBase
{

    /// <summary>
    /// Holds the spawned monster so that CreateMonsterFoot, scheduled from both CustomStart and
    /// Listener, builds it at most once while this controller lives.
    /// </summary>
    private GameObject mFootMonsterObject;

    public csItemHaveEvent mTile_4_17_event;
    public csItemHaveEvent mTile_4_22_event;
    public csEventInfoMessage mTile_12_10_info;
    public GameObject mRedDisplay;
    public GameObject mSharkBlood;
    public GameObject mBellRed;
    public GameObject mStandBell;
    public csItemHaveEvent mTile_cafe_door_event;

    public GameObject mFootMonster_start;

    public List<GameObject> mB1_EnterEvent;
    public Animator mB1_EnterObject;

    public override void CustomStart()
    {
        // The visited flag is written on the first entry only.
        string mapVisited = mInfoController.GetStringData("Tilemap_1_1");
        if (mapVisited == string.Empty)
        {
            mInfoController.SetStringData("Tilemap_1_1", "Y");
        }

        // Presses the button of a message popup that is still showing, so it does not stay open
        // over this map's start.
        if (mPlayController.mMessagePopupController.gameObject.activeSelf == true)
        {
            mPlayController.mMessagePopupController.MessageButtonAction();
        }

        string prologueCompletion = mInfoController.GetStringData("PROLOGUECOMPLETION");
        string prologue = mInfoController.GetStringData("PROLOGUE");
        string stageOneStart = mInfoController.GetStringData("STAGEONESTART");
        string enableDoor = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
        string fishMonsterChk = mInfoController.GetStringData("CREATE_FISH_MONSTER");

        string mapEnd = mInfoController.GetStringData("Map_1_6_SetGameEnd");
        string cafeBearEventEnd = mInfoController.GetStringData("CafeBearEventEnd");

        string allMapFootMonster = mInfoController.GetStringData("AllMapFootMonster");

        string footMonsterClear = mInfoController.GetStringData("FootMonsterDie");

        string usedKey = mInfoController.GetStringData("USEDITEMB1KEY");

        // If the B1 key has not been used yet and the prologue has already played, the entrance is
        // shown closed with the red display on. Otherwise the black cover is removed, and its
        // reply tag "prologueAni" starts the opening scene.
        if (usedKey == string.Empty)
        {
            if (prologue != string.Empty)
            {
                mRedDisplay.SetActive(true);
                mB1_EnterObject.SetTrigger("defaultclose");
            }
            else
            {
                mPlayController.DisableBlackCoverUnderUI(this, "prologueAni"); 
            }
        }
        else
        {
            // Once the B1 key has been used, the entrance uses its "default" trigger instead of
            // "defaultclose".
            mRedDisplay.SetActive(true);
            mB1_EnterObject.SetTrigger("default");
        }

        mPlayController.mPlayerObject.SetActive(true);

        csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");

        // After the prologue, the alarm sounds and the music just started is stopped, but only
        // while the stage-one door lock flag is still empty. Once that flag is set, both bells are
        // hidden.
        if (prologueCompletion == "Y")
        {
            if (enableDoor == string.Empty)
            {
                mBellRed.SetActive(true);
                csBGMManager.GetInstance().CompusionStopBGM();
                AudioController.Play("sound_1_08_nuke_alert_tone");
            }
            else
            {
                mStandBell.SetActive(false);
                mBellRed.SetActive(false);
            }
            mPlayController.SetEnableShadow(true);
            // StageOneStart shows its message only while "STAGEONESTART" is empty, so it appears
            // on the first entry after the prologue.
            StageOneStart(stageOneStart);
        }

        if (enableDoor == "Y")
        {

            string doorUnlock = mInfoController.GetStringData("LOCK_CafeDoor_UNLOCK");
            string b1DoorUnlock = mInfoController.GetStringData("item_1_8_B1_key");

            // After map 1_6 has ended, blood is shown and tile 12_10 gets a different message. The
            // cafe door tile becomes an event tile while its unlock flag is empty.
            if (mapEnd == "Y")
            {
                mSharkBlood.SetActive(true);
                mTile_12_10_info.mMessage = "text_1_1_37";
                if (doorUnlock == string.Empty)
                {
                    mTile_cafe_door_event.mEventType = "EVENT";
                }
            }

            // Each door tile is an unlocked door when its flag is "Y" and a locked event tile
            // otherwise. For example, an empty "LOCK_CafeDoor_UNLOCK" gives tile 4_17 the state
            // "LOCK" and the type "EVENT".
            if (doorUnlock == "Y")
            {
                mTile_4_17_event.mEventState = "UNLOCK";
                mTile_4_17_event.mEventType = "DOOR";
            }
            else
            {
                mTile_4_17_event.mEventState = "LOCK";
                mTile_4_17_event.mEventType = "EVENT";
            }

            if (b1DoorUnlock == "Y")
            {
                mTile_4_22_event.mEventState = "UNLOCK";
                mTile_4_22_event.mEventType = "DOOR";
            }
            else
            {
                mTile_4_22_event.mEventState = "LOCK";
                mTile_4_22_event.mEventType = "EVENT";
            }
        }

        // After the cafe bear event, and before the foot monster roams all maps, message
        // text_1_1_38 is shown once. Its "_Load" flag stops it from repeating on later entries.
        if (cafeBearEventEnd == "Y" && allMapFootMonster == string.Empty)
        {
            string messageShown = mInfoController.GetStringData("text_1_1_38_Load" );
            if( messageShown == string.Empty )
            {
                mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_38"), this, string.Empty, "2");
                mInfoController.SetStringData("text_1_1_38_Load", "Y" );
            }
            
        }

        // When the monster roams all maps and has not died, it is spawned again one second after
        // entering.
        if (allMapFootMonster == "Y")
        {
            string all_map_foot_monster_die = mInfoController.GetStringData("FootMonsterDie");
            if (all_map_foot_monster_die == string.Empty)
            {
                base.Invoke("CreateMonsterFoot", 1f);
            }
        }

        // Until the foot monster dies, every B1 entrance tile is an event tile. After that, if the
        // B1 key was used, each becomes an unlocked door that cannot be walked onto. If the
        // monster died but the key was not used, these tiles are left as they are.
        if (footMonsterClear == string.Empty)
        {
            for (int i = 0; i < mB1_EnterEvent.Count; i++)
            {
                csItemHaveEvent itemEvent = mB1_EnterEvent[i].GetComponent<csItemHaveEvent>();
                itemEvent.mEventType = "EVENT";
            }
        }
        else if( usedKey == "Y" )
        {
            for (int i = 0; i < mB1_EnterEvent.Count; i++)
            {
                csItemHaveEvent itemEvent = mB1_EnterEvent[i].GetComponent<csItemHaveEvent>();
                csTileInfo tileItem = mB1_EnterEvent[i].GetComponent<csTileInfo>() ;

                itemEvent.mEventType = "DOOR";
                itemEvent.mEventState = "UNLOCK";
                tileItem.mEnableMove = false; 
            }
        }
    }

    /// <summary>
    /// Opening scene: closes the entrance, takes control from the player and walks them to (5, 6)
    /// facing down. The navigator then replies with "CLOSE".
    /// </summary>
    private void prologueAni()
    {
        mB1_EnterObject.SetTrigger("close");
        mCharController.mIsEnable = false;
        csCharacterNav nav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
        nav.MoveAndShowDirection(new Vector2(5f, 6f), "DOWN", this, "CLOSE");
    }

    /// <summary>
    /// Called through Invoke one second after "CLOSE". It sets the character's animation to face
    /// right, resets input and direction to "Default", turns on the red display and saves
    /// "PROLOGUE", so later starts skip the scene.
    /// </summary>
    private void displayNoise()
    {
        AudioController.Play("sound_1_02_tvnoise");
        mCharController.mInputString = "RIGHT";
        mCharController.mCurrCharDirection = "RIGHT";
        mCharController.SetCharAnimStateDirection();
        mCharController.mInputString = "Default";
        mCharController.mCurrCharDirection = "Default";
        mRedDisplay.SetActive(true);
        mInfoController.SetStringData("PROLOGUE", "Y");
    }

    private void StageOneStart(string _tag)
    {
        if (_tag == string.Empty)
        {
            mBellRed.SetActive(true);
            mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_27"), this, string.Empty, "2");
            mInfoController.SetStringData("STAGEONESTART", "Y");
        }
    }

    public override void Listener(string _tag = "" , Dictionary<string ,string> _info = null)
    {
        if (_tag == "prologueAni")
        {
            prologueAni();
        }
        // Ends the walk of the opening scene: the player faces up, control returns, the keypad is
        // enabled and shown, and displayNoise follows one second later.
        if (_tag == "CLOSE")
        {
            AudioController.Play("sound_1_01_jaildoorclose");
            mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayController.mPlayerObject, 0.3f);
            mCharController.SetCharAnimStateCompulsionDirection("idle", "UP");
            mCharController.mIsEnable = true;
            base.Invoke("displayNoise", 1f);
            mPlayController.SettingEnableKeyPad(true);
            mPlayController.ShowKeyPad();
        }
        if (_tag == "FLOORANI")
        {
            string floorAni = mInfoController.GetStringData("TILE_1_1_FLOORANI");
            string enableDoor = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
            string RedBell_ok = mInfoController.GetStringData("RedBell_OK");
            // The floor sound and message play once, and only after the door lock flag and
            // "RedBell_OK" are both "Y".
            if (floorAni == string.Empty && enableDoor == "Y" && RedBell_ok == "Y")
            {
                AudioController.Play("sound_2_09_door_kung");
                mPlayController.ShowMessagePopup(LO.String("text_1_1_29"), null, string.Empty);
                mInfoController.SetStringData("TILE_1_1_FLOORANI", "Y");
            }
        }
        // After the cafe bear event, while the monster has not died, this schedules the spawn and
        // sets "AllMapFootMonster" so that CustomStart spawns it again on later entries.
        if (_tag == "LastStageTwoAni")
        {
            string cafeBearEventEnd = mInfoController.GetStringData("CafeBearEventEnd");
            if (cafeBearEventEnd == "Y")
            {
                string footMonsterDie = mInfoController.GetStringData("FootMonsterDie");
                if (footMonsterDie == string.Empty)
                {
                    base.Invoke("CreateMonsterFoot", 1f);
                    mInfoController.SetStringData("AllMapFootMonster", "Y");
                }
            }
        }
    }

    /// <summary>
    /// Stops the alarm started in CustomStart when this map object is disabled.
    /// </summary>
    void OnDisable()
    {
        if (AudioController.IsPlaying("sound_1_08_nuke_alert_tone") == true)
        {
            AudioController.Stop("sound_1_08_nuke_alert_tone");
        }
    }

    private void CreateMonsterFoot()
    {
        // Returning early when a monster already exists means two scheduled Invoke calls produce
        // only one monster.
        if (mFootMonsterObject != null) return;

        string created = mInfoController.GetStringData("CREATE_FOOT_MONSTER");
        GameObject footMonsterStartTile = null;
        // The first spawn uses mFootMonster_start. Once "CREATE_FOOT_MONSTER" is saved, later
        // spawns start at the character's mPlayerStartTile.
        if (created == string.Empty)
        {
            footMonsterStartTile = mFootMonster_start;
        }
        else
        {
            footMonsterStartTile = mCharController.mPlayerStartTile;
        }

        csTileController mapController = mPlayController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObject = mPlayController.mPlayerObject;
        mFootMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("All_Map_Foot_Monster_base");
        mFootMonsterObject.transform.parent = mPlayController.mMapContainer.transform;
        csCharacterController character = playerObject.GetComponent<csCharacterController>();
        csMonsterNav monsterNav = mFootMonsterObject.GetComponent<csMonsterNav>();

        // The monster's nav takes the csTileController on this object and the chosen start tile,
        // and the monster's position is copied from that tile.
        monsterNav.mTileController = gameObject.GetComponent<csTileController>();
        monsterNav.mStartPosition = footMonsterStartTile;
        mFootMonsterObject.transform.position = monsterNav.mStartPosition.transform.position;

        csMonsterDirection monsterDirection = mFootMonsterObject.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObject;

        // Saving this flag makes the next spawn, on a later entry, start at the player's start
        // tile. The monster music replaces the floor music.
        mInfoController.SetStringData("CREATE_FOOT_MONSTER", "Y");
        csBGMManager.GetInstance().PlayBGM("BGM_monster");
    }
}
