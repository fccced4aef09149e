/*
 * Runs this map's monster event. StartAnimation wakes a seated monster sprite, a chain of tagged
 * callbacks plays the dialogue, and a zombie is then spawned. Progress is kept in the shared
 * string flag Event_6_11_BeginMonsterCreated: it is empty before the event, "Y" once
 * BeginCreatMonsterZombie has run, and "N" after the 6_12 map's CustomStart writes it. Each
 * message call passes this object and the next tag, so Listener receives EVENT_1 through EVENT_8
 * in order. On later loads, SettingDoneListener respawns the zombie at the player start tile and
 * picks the music from the same flag.
 */
#region

using System.Collections.Generic;
using UnityEngine;

#endregion


public class csTileMap_6_11_Controller : csEventTileMapBase
{
    /// <summary>
    /// Seated sprite, shown only while the flag is empty. StartAnimation swaps it for the standing
    /// sprite.
    /// </summary>
    public GameObject mMonsterSpriteSit;

    public GameObject mMonsterSpriteStand;

    /// <summary>
    /// Spawned monster. A non-null value makes both spawn methods return early, so a second call
    /// creates no other one.
    /// </summary>
    public GameObject mMonster;

    /// <summary>
    /// Tile the event monster starts from. BeginCreatMonsterZombie uses it instead of the player
    /// start tile.
    /// </summary>
    public GameObject mMonsterBeginTile;

    public override void CustomStart()
    {
        base.CustomStart();
        var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
        // An empty flag means the event has not run, so the seated sprite waits. Any other value,
        // including "N", hides both sprites.
        if (createdMon == string.Empty)
        {
            mMonsterSpriteSit.SetActive(true);
            mMonsterSpriteStand.SetActive(false);
        }
        else
        {
            mMonsterSpriteSit.SetActive(false);
            mMonsterSpriteStand.SetActive(false);
        }
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "EVENT_1")
        {
            // Each step shows a message and names the next tag, so each popup's callback starts
            // the next one. Character popups and centre messages alternate until EVENT_8.
            mPlayController.ShowCharacterMessagePopup(LO.String("text_6_11_14"), "ari_basic", this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            mPlayController.ShowCenterMessageSingle(LO.String("text_6_11_15"), this, "EVENT_3", "2");
        }
        else if (_tag == "EVENT_3")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_6_11_16"), "ari_basic", this, "EVENT_4");
        }
        else if (_tag == "EVENT_4")
        {
            mPlayController.ShowCenterMessageSingle(LO.String("text_6_11_17"), this, "EVENT_5", "2");
        }
        else if (_tag == "EVENT_5")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_6_11_18"), "ari_basic", this, "EVENT_6");
        }
        else if (_tag == "EVENT_6")
        {
            mPlayController.ShowCenterMessageSingle(LO.String("text_6_11_19"), this, "EVENT_7", "2");
        }
        else if (_tag == "EVENT_7")
        {
            mPlayController.ShowCharacterMessagePopup(LO.String("text_6_11_20"), "ari_basic", this, "EVENT_8");
        }
        else if (_tag == "EVENT_8")
        {
            // The dialogue is over. The keypad, which StartAnimation disabled, is turned back on
            // before the spawn runs half a second later.
            mPlayController.SettingEnableKeyPad(true);
            mPlayController.ShowKeyPad();
            // Invoke finds the method by its name string, so renaming BeginCreatMonsterZombie
            // stops the spawn without any compile error.
            Invoke("BeginCreatMonsterZombie", 0.5f);
        }
        else if (_tag == "SettingDoneListener")
        {
            // The call is scheduled on every load. CreatMonsterZombie checks the flag itself and
            // does nothing unless it is "Y".
            Invoke("CreatMonsterZombie", 0.5f);

            // Music follows the flag: "Y" plays the monster track, while an empty flag or "N"
            // plays the ambience.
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
    /// Entry point of the event. It locks the keypad for the length of the dialogue chain that
    /// EVENT_1 begins.
    /// </summary>
    public void StartAnimation()
    {
        mPlayController.SettingEnableKeyPad(false);
        mMonsterSpriteSit.SetActive(false);
        mMonsterSpriteStand.SetActive(true);
        mPlayController.ShowCenterMessageSingle(LO.String("text_6_11_13"), this, "EVENT_1", string.Empty);
    }

    /// <summary>
    /// Respawn path. It needs flag "Y" and no live monster, then builds the prefab under the map
    /// container at the player's start tile rather than at mMonsterBeginTile.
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
        // The nav component is given the tile controller on this object, not the one fetched from
        // the map container above.
        monsterController.mTileController = gameObject.GetComponent<csTileController>();
        monsterController.mStartPosition = mCharController.mPlayerStartTile;
        // Position is copied from the start tile, so the monster appears on the tile it was given
        // as its start.
        mMonster.transform.position = monsterController.mStartPosition.transform.position;

        var monsterDirectionController = mMonster.GetComponent<csMonsterDirection>();
        monsterDirectionController.mPlayerObject = chracterObject;
    }

    /// <summary>
    /// Runs once. Any non-empty flag returns at once, so a repeat after "Y" or "N" does nothing.
    /// </summary>
    public void BeginCreatMonsterZombie()
    {
        var createdMon = mInfoController.GetStringData("Event_6_11_BeginMonsterCreated");
        if (createdMon != string.Empty)
        {
            return;
        }

        // The flag is set before the mMonster check, so the event counts as done even when a
        // monster already exists.
        mInfoController.SetStringData("Event_6_11_BeginMonsterCreated", "Y");

        if (mMonster != null)
        {
            return;
        }

        // Switches the music at once. Later loads choose the same track in Listener from the flag.
        csBGMManager.GetInstance().PlayBGM("BGM_monster");

        // Both sprites are hidden so the spawned monster takes the standing sprite's place.
        mMonsterSpriteSit.SetActive(false);
        mMonsterSpriteStand.SetActive(false);

        var playerTile = mMonsterBeginTile.GetComponent<csTileInfo>();

        var playController = mPlayObject.GetComponent<csPlayGameController>();
        var mapController = playController.mMapContainer.GetComponent<csTileController>();
        var chracterObject = playController.mPlayerObject;

        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Floor_6_Corpe_Base");
        mMonster.transform.parent = playController.mMapContainer.transform;

        var charController = chracterObject.GetComponent<csCharacterController>();
        var monsterController = mMonster.GetComponent<csMonsterNav>();
        monsterController.mTileController = gameObject.GetComponent<csTileController>();
        monsterController.mStartPosition = mMonsterBeginTile;
        mMonster.transform.position = monsterController.mStartPosition.transform.position;

        var monsterDirectionController = mMonster.GetComponent<csMonsterDirection>();
        monsterDirectionController.mPlayerObject = chracterObject;
    }
}
