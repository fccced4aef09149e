/*
 * Runs the events of tile map 1-3 by reading and writing saved string flags through
 * mInfoController. CustomStart rebuilds the vase, the blood frame and the monsters from those
 * flags, and Listener reacts to tagged events. Both paths can spawn the fish monster through
 * CreateMonsterFish, and the foot monster is spawned one second after start by a delayed Invoke. A
 * DARKCHANGE event starts a flicker in which DarkChange_Toggle flips the BackgroundBlack sprite's
 * sorting order and DarkChang_Stop ends and rearms each burst. OnDisable stops the lamp sound and
 * resets the sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_3_Controller : csEventTileMapBase {

	/// <summary>
	/// Fetched again on every toggle; OnDisable reads a non-null value as a sign that the flicker
	/// has run.
	/// </summary>
	SpriteRenderer mDarkChangeSpriteRender;
	/// <summary>
	/// Stays null until spawned; the create methods check it so a monster is never spawned twice.
	/// </summary>
	GameObject mFishMonsterObject;
	GameObject mFootMonsterObject;

	public GameObject mBrokenVaseObject;
	public GameObject mFrameBloodObject;
	public GameObject mOriginalVaseObject;

	public csEventInfoMessage mTile_4_1_Event;
	public csEventInfoMessage mTile_4_3_Event;

	public GameObject mTile_Man_Toilet_Object;
	public csItemHaveEvent mTile_Girl_Toilet_event;

	/// <summary>
	/// Makes the flashing lamp sound start once per burst; DarkChang_Stop and OnDisable clear it.
	/// </summary>
	bool mAudioBool;

	#region implemented abstract members of csEventTileMapBase

	public override void CustomStart()
	{
		string mTileInitData = mInfoController.GetStringData("Tilemap_1_3");

		// An empty string means the flag was never set, so the first visit records "Y".
		if(mTileInitData == string.Empty) {
			mInfoController.SetStringData("Tilemap_1_3","Y");
		}

		string mBrokenVaseStateData = mInfoController.GetStringData("BROKENVASE");
		string mCreateFishStateData = mInfoController.GetStringData("CREATE_FISH_MONSTER");

		//발자국 몬스터 생성 체크
		string mFootMonsterLock = mInfoController.GetStringData("AllMapFootMonster");

		// A vase broken on an earlier visit is shown broken again, and both vase tiles get the
		// broken-vase message.
		if(mBrokenVaseStateData == "Y") {
			mBrokenVaseObject.SetActive(true);
			mOriginalVaseObject.SetActive(false);
			mTile_4_1_Event.mMessage = "text_1_3_6";
			mTile_4_3_Event.mMessage = "text_1_3_6";
		}
		else {
			mBrokenVaseObject.SetActive(false);
		}

		csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");

		// "N" shows the blood frame, and "Y" means the fish was spawned before, so it is spawned
		// again with shadow on. An empty flag does neither.
		if(mCreateFishStateData == "N") {
			mFrameBloodObject.SetActive(true);
		}
		else if(mCreateFishStateData == "Y") {
			mFrameBloodObject.SetActive(false);
			mPlayController.SetEnableShadow(true);
			CreateMonsterFish();
		}

		// The foot monster appears only when its lock flag is "Y" and FootMonsterDie is still
		// empty. Until then the man's toilet tile acts as a door and can't be walked onto, and the
		// girl's toilet is locked.
		if(mFootMonsterLock == "Y") {
			string mFootMonsterStateData = mInfoController.GetStringData("FootMonsterDie");

			if(mFootMonsterStateData == string.Empty) {
				//발자국 몬스터 등장
				Invoke("CreateMonsterFoot",1f);

				csTileInfo mTileInfo = mTile_Man_Toilet_Object.GetComponent<csTileInfo>();
				csItemHaveEvent mManToiletEvent = mTile_Man_Toilet_Object.GetComponent<csItemHaveEvent>();
				mManToiletEvent.mEventType = "DOOR";
				mTileInfo.mEnableMove = false;

				mTile_Girl_Toilet_event.mEventState = "LOCK";
			}
		}

	}

	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		// The vase breaks only once (flag still empty) and only after the stage-one door lock flag
		// is "Y". Both vase tiles then get the new message and sound.
		if(_tag == "BROKENVASE") {
			string stageOneDoorData = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
			string mBrokenVaseStateData = mInfoController.GetStringData("BROKENVASE");

			if(mBrokenVaseStateData == string.Empty && stageOneDoorData == "Y") {
				AudioController.Play("sound_7_10_broken_vase");
				mOriginalVaseObject.SetActive(false);
				mBrokenVaseObject.SetActive(true);
				mInfoController.SetStringData("BROKENVASE","Y");
				mTile_4_1_Event.mMessage = "text_1_3_6";
				mTile_4_3_Event.mMessage = "text_1_3_6";

				mTile_4_1_Event.mSoundString = "sound_1_67_vase";
				mTile_4_3_Event.mSoundString = "sound_1_67_vase";
			}
		}
		else if(_tag== "State_One_Man_Toilet") {
			csEvent_1_3_man_toilet_enter mEventComponemt = base.gameObject.GetComponent<csEvent_1_3_man_toilet_enter>();
			mEventComponemt.Listener("ACTION",null);
		}

		if(_tag == "DARKCHANGE") {
			string mBrokenVaseStateData = mInfoController.GetStringData("BROKENVASE");
			string m1_4_LibraryKeyStateData = mInfoController.GetStringData("Map_1_4_Library_Key");

			// The IsInvoking check keeps a second DARKCHANGE from stacking another repeating
			// toggle while one runs.
			if(mBrokenVaseStateData == "Y" && m1_4_LibraryKeyStateData == "Y" && IsInvoking("DarkChange_Toggle") == false) {
				InvokeRepeating("DarkChange_Toggle",0f,0.1f);
				Invoke("DarkChang_Stop",1f);
			}
		}

		if(_tag == "ENEMYFOLLOW") {
			string m1_4_LibraryKeyStateData = mInfoController.GetStringData("Map_1_4_Library_Key");
			string mCreateFishStateData = mInfoController.GetStringData("CREATE_FISH_MONSTER");

			// An empty fish flag also passes, so the first qualifying event spawns the fish; the
			// null check stops a second one.
			if(mCreateFishStateData != "N" && m1_4_LibraryKeyStateData == "Y" && mFishMonsterObject == null) {
				mPlayController.SetEnableShadow(true);
				CreateMonsterFish();
			}
		}
	}

	#endregion

	void CreateMonsterFoot()
	{
		if(mFootMonsterObject != null){
			return;
		}

		// The foot monster starts on the player's start tile.
		GameObject mCreateStartMonsterPositionObject = mCharController.mPlayerStartTile;

		csTileController mTileController = mPlayController.mMapContainer.GetComponent<csTileController>();

		GameObject mPlayerObject = mPlayController.mPlayerObject;

		mFootMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("All_Map_Foot_Monster_base");
		mFootMonsterObject.transform.parent = mPlayController.mMapContainer.transform;

		csCharacterController mPlayerController = mPlayerObject.GetComponent<csCharacterController>();

		csMonsterNav mMonsterNav =  mFootMonsterObject.GetComponent<csMonsterNav>();
		// Navigation uses this object's tile controller, not the one found on the map container.
		mMonsterNav.mTileController = base.gameObject.GetComponent<csTileController>();
		mMonsterNav.mStartPosition = mCreateStartMonsterPositionObject;

		mFootMonsterObject.transform.position = mMonsterNav.mStartPosition.transform.position;

		csMonsterDirection mMonsterDirection = mFootMonsterObject.GetComponent<csMonsterDirection>();
		mMonsterDirection.mPlayerObject = mPlayerObject;

		mInfoController.SetStringData("CREATE_FOOT_MONSTER","Y");

		csBGMManager.GetInstance().PlayBGM("BGM_monster");

	}

	void CreateMonsterFish()
	{
		if(mFishMonsterObject != null){
			return;
		}
		AudioController.Play("sound_1_26_cg");
		
		csTileController mTileController = mPlayController.mMapContainer.GetComponent<csTileController>();
		GameObject mPlayerObject = mPlayController.mPlayerObject;

		mFishMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("floor_1_4_fish_enemy_base");
		mFishMonsterObject.transform.parent = mPlayController.mMapContainer.transform;

		csCharacterController mPlayerController = mPlayerObject.GetComponent<csCharacterController>();

		csMonsterNav mMonsterNav =  mFishMonsterObject.GetComponent<csMonsterNav>();
		mMonsterNav.mTileController = base.gameObject.GetComponent<csTileController>();

		// The fish starts at tile index (2, 18) of the map container's tile controller.
		GameObject mCreateStartMonsterPositionObject = mTileController.GetGameObjectIndex(2,18);
		mMonsterNav.mStartPosition = mCreateStartMonsterPositionObject;

		mFishMonsterObject.transform.position = mMonsterNav.mStartPosition.transform.position;
		
		csMonsterDirection mMonsterDirection = mFishMonsterObject.GetComponent<csMonsterDirection>();
		mMonsterDirection.mPlayerObject = mPlayerObject;

		// Saving "Y" makes CustomStart spawn the fish again on the next visit.
		mInfoController.SetStringData("CREATE_FISH_MONSTER","Y");

		csBGMManager.GetInstance().PlayBGM("BGM_monster");

	}

	void DarkChange_Toggle()
	{
		if(mAudioBool == false) {
			AudioController.Play("sound_1_25_flashing_lamp");
			mAudioBool = true;
		}

		AudioController.Play("sound_1_27_lamp_noise");
		mDarkChangeSpriteRender = GameObject.Find("BackgroundBlack").GetComponent<SpriteRenderer>();
		// Swaps between -1 and 40, so -1 becomes 40 and 40 becomes -1; any other value becomes -1.
		mDarkChangeSpriteRender.sortingOrder = mDarkChangeSpriteRender.sortingOrder == -1 ? 40 : -1;
	}

	void DarkChang_Stop()
	{
		mAudioBool = false;
		AudioController.Stop("sound_1_25_flashing_lamp");
		CancelInvoke("DarkChange_Toggle");
		mDarkChangeSpriteRender = GameObject.Find("BackgroundBlack").GetComponent<SpriteRenderer>();
		mDarkChangeSpriteRender.sortingOrder = -1;
		// After a 1 s pause another burst starts and this method runs again 2 s later. So each
		// cycle is a pause of about one second, then about one second of toggling every 0.1 s, and
		// the cycle repeats.
		InvokeRepeating("DarkChange_Toggle",1f,0.1f);
		Invoke("DarkChang_Stop",2f);
	}

	void OnDisable()
	{
		mAudioBool = false;
		AudioController.Stop("sound_1_25_flashing_lamp");

		// A null renderer means no toggle ever ran, so there is no sorting order to restore.
		if(mDarkChangeSpriteRender != null) {
			if(IsInvoking("DarkChange_Toggle")) {
				CancelInvoke("DarkChange_Toggle");
			}
			mDarkChangeSpriteRender.sortingOrder = -1;
		}
	}


}
