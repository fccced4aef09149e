/*
 * Floor map controller that reads stored string flags to show a one-time opening message, set
 * which scene objects are visible and which tiles can be walked on, and spawn a bear. CustomStart
 * shows the message once, then calls RefreshState. The settings-done event schedules the bear
 * spawns and picks the music. Both spawn paths write to the shared mMonster field.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_4_4_Controller : csEventTileMapBase
{
	/// <summary>
	/// Blood marks, toggled in RefreshState: the first needs exactly "Y" in the bear-moved flag;
	/// the second shows for any non-empty follow-bear value.
	/// </summary>
	public GameObject mBloodObject1 = null;
	public GameObject mBloodObject2 = null;

	public GameObject mAnimalObject1 = null;
	public GameObject mAnimalObject2 = null;

	/// <summary>
	/// Holds the spawned bear; while it is non-null, CreatMonsterBear returns without spawning a
	/// second one.
	/// </summary>
	public GameObject mMonster = null;

	/// <summary>
	/// Tiles that are blocked while mAnimalObject1 is active and walkable once it is hidden.
	/// </summary>
	public List<csTileInfo> mTileContainer = new List<csTileInfo>();

	public override void CustomStart ()
	{
		base.CustomStart ();

		string firstMessageEnabled = mInfoController.GetStringData ("Event_4_4_first_message_enabled");

		// An empty value means the message has not been shown yet; the flag is stored before the
		// popup so it appears only once.
		if (firstMessageEnabled == string.Empty)
		{
			mInfoController.SetStringData ("Event_4_4_first_message_enabled", "Y");


			mPlayController.ShowMessagePopup(LO.String("text_4_4_9"), this, "NOTHING");
		}

		RefreshState();
	}

	public override void Listener (string _tag, Dictionary<string, string> _info)
	{
		base.Listener (_tag, _info);

		if (_tag == "SettingDoneListener")
		{
			string createBearMode = mInfoController.GetStringData ("Event_4_5_CreateMonster_Mode");

			// In danger mode the following bear comes first, from the entry tile; the button-4 bear
			// below, due at the same time, then stays away.
			Invoke("TryCreateMonsterBear", 1.5f);
			if (createBearMode == "Y")
			{
				Invoke("CreatMonsterBear", 1.5f);
			}

			string followBearMode = mInfoController.GetStringData ("Event_DangerMode_Floor_Follow_Bear");

			// Danger music plays when either flag is "Y": the button-4 bear or the following bear.
			if (createBearMode == "Y" || followBearMode == "Y")
			{
				csBGMManager.GetInstance ().PlayBGM ("BGM_monster");
			}
			else
			{
				csBGMManager.GetInstance ().PlayBGM ("BGM_floor_B3_SiJ_SiJ_Walking_On_The_Oaze");
			}
		}
	}

	public void RefreshState()
	{
		string waterHallItemUsed = mInfoController.GetStringData ("Event_4_4_ItemUseInWaterHall");

		if (waterHallItemUsed == string.Empty)
		{
			mAnimalObject1.SetActive (true);
		}
		else
		{
			mAnimalObject1.SetActive (false);
		}

		// Reads activeSelf rather than the flag, so the tiles follow whatever was just set: an
		// empty item flag activates the animal and blocks every tile in mTileContainer.
		if (mAnimalObject1.activeSelf == false)
		{
			for (int i=0; i<mTileContainer.Count; i++)
			{
				csTileInfo tile = mTileContainer[i];
				tile.mEnableMove = true;
			}
		}
		else
		{
			for (int i=0; i<mTileContainer.Count; i++)
			{
				csTileInfo tile = mTileContainer[i];
				tile.mEnableMove = false;
			}
		}
		
		string bearMoved = mInfoController.GetStringData ("Event_4_2_Monster_Bear_Moved");

		if (bearMoved == "Y")
		{
			mBloodObject1.SetActive(true);
		}
		else
		{
			mBloodObject1.SetActive(false);
		}

		string followBearMode = mInfoController.GetStringData ("Event_DangerMode_Floor_Follow_Bear");

		if (followBearMode == string.Empty)
		{
			mBloodObject2.SetActive(false);
		}
		else
		{
			mBloodObject2.SetActive(true);
		}


	}

	public void CreatMonsterBear()
	{
		if (mMonster != null)
		{
			return;
		}

		// The bear starts on the player's start tile.
		csTileInfo tileInfo = mCharController.mPlayerStartTile.GetComponent<csTileInfo> ();

		csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();

		csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();

		GameObject playerObject = playController.mPlayerObject;

		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Bear_Base");
		mMonster.transform.parent = playController.mMapContainer.transform;

		csCharacterController charController = playerObject.GetComponent<csCharacterController>();


		csMonsterNav monster = mMonster.GetComponent<csMonsterNav>();
		// Uses the tile controller on this object, not the one on the map container.
		monster.mTileController = gameObject.GetComponent<csTileController>();

		monster.mStartPosition = mCharController.mPlayerStartTile;
		mMonster.transform.position = monster.mStartPosition.transform.position;

		csMonsterDirection monsterDir = mMonster.GetComponent<csMonsterDirection> ();
		// Lets the bear face toward the player.
		monsterDir.mPlayerObject = playerObject;
	}

	public void TryCreateMonsterBear()
	{
		string followBearMode = mInfoController.GetStringData ("Event_DangerMode_Floor_Follow_Bear");

		if (followBearMode == "Y")
		{
			csTileMap_4_Common tileMapCommon = gameObject.GetComponent<csTileMap_4_Common>();

			// Overwrites mMonster with the result, so a non-null result also stops
			// CreatMonsterBear from spawning.
			mMonster = tileMapCommon.TryCreateReverseMapInfo(-1, -1);
		}
	}
}
