/*
 * Sets up this map from saved string flags and runs its scripted events. CustomStart reads the
 * flags once to choose which doll, tree and bear objects show, which tiles block movement and
 * whether the door and 5_0 events are locked, then may schedule the foot monster. Listener
 * receives tags from events and from the monster's navigation, and the monster walk is a chain of
 * tags. Each step passes the next tag to csMonsterNav.MoveToCurrentPos. CreateMonsterFoot spawns
 * the monster, and MonsterStart, invoked 0.2 seconds later, feeds the first tag into Listener. A
 * flag is empty before its event and "Y" after.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_8_Controller : csEventTileMapBase
{
	/// <summary>
	/// Spawned monster; CreateMonsterFoot returns early while this is set, so a second scheduled
	/// call can't spawn a duplicate.
	/// </summary>
	private GameObject mFootMonsterObject = null;

	/// <summary>
	/// Navigation component of the monster, fetched lazily in Listener by the first walk step that
	/// needs it.
	/// </summary>
	private csMonsterNav Mon_Nav;

	public csTileInfo mTile_4_12_info;

	public csItemHaveEvent mTile_14_6_event;
	public csTileInfo  mTile_12_9_info;

	public GameObject mBloodBearObject;
	public GameObject mFallBearObject;
	public GameObject mStandBearObject;
	public GameObject mStandDollObject;
	public GameObject mStandTreeObject;
	public GameObject mFallDollObject;
	public GameObject mFallTreeObject;
	public GameObject mChildObject;


	public csTileInfo mTile_4_3_info;
	public csTileInfo mTile_4_4_info;

	public csItemHaveEvent mTile_5_0_Event;

	/// <summary>
	/// Set by the MoveCompletion tag; decides whether MonsterStart begins the walk or freezes the
	/// player instead.
	/// </summary>
	private bool mMoveCompletion;

	/// <summary>
	/// Waypoints for the monster walk; the route visits indices 0, 1, 2, 1, 3, 4, 5, so at least
	/// six entries are needed.
	/// </summary>
	public List<GameObject> MonsterMoveObject = new List<GameObject>();

	public override void CustomStart()
	{
		// Records that this map has been visited; written only while the flag is still empty.
		string tTilemap_1_8 = mInfoController.GetStringData("Tilemap_1_8");
		if (tTilemap_1_8 == string.Empty) {
			mInfoController.SetStringData("Tilemap_1_8", "Y");
		}
		string tTilemap_1_8_STAGEONESTART = mInfoController.GetStringData("STAGEONESTART");
		string tFALLOBJECT_OK = mInfoController.GetStringData("FALLOBJECT_OK");
		string CRASHDISPLAY = mInfoController.GetStringData("CRASHDISPLAY");
		string tSTAGE_ONE_COMPLETION_DOOR_LOCK = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");

		string tSTART = mInfoController.GetStringData("STARTANI_1_8");

		string tFootMonster = mInfoController.GetStringData("AllMapFootMonster");

		// The intro child shows until STARTANI_1_8 is set, either by the StartAni tag below or by
		// the ACTION tag in csTileMap_1_8_StartAni.
		if (tSTART == string.Empty) {
			mChildObject.SetActive(true);
		} else {
			mChildObject.SetActive(false);
		}
		// Before stage one starts, the upright doll and tree show; the FALLOBJECT_OK block runs
		// after this, so it overrides these settings when both apply.
		if (tTilemap_1_8_STAGEONESTART == string.Empty) {
			mStandDollObject.SetActive (true);
			mStandTreeObject.SetActive (true);
			mFallDollObject.SetActive (false);
			mFallTreeObject.SetActive (false);
		}
		if (tFALLOBJECT_OK == "Y") {
			mStandDollObject.SetActive (false);
			mStandTreeObject.SetActive (false);
			mFallTreeObject.SetActive (true);
			// The fallen objects block tiles 4_3 and 4_4.
			mTile_4_3_info.mEnableMove = false;
			mTile_4_4_info.mEnableMove = false;
			string tTILEMAP_1_8_PENGUIN_GET = mInfoController.GetStringData("TILEMAP_1_8_PENGUIN_GET");
			if (tTILEMAP_1_8_PENGUIN_GET == "Y") {
				
				mFallDollObject.SetActive (false);

				// Looked up by object name, separately from mTile_4_12_info; this opens that named
				// tile and clears its event.
				GameObject tCafeBearColl = GameObject.Find("EVENT_object_name_4_12");
				
				
				
				csTileInfo tTile_4_12_info = tCafeBearColl.GetComponent<csTileInfo>();
				tTile_4_12_info.mEnableMove = true;
				tTile_4_12_info.mHaveEvent = false;
				
				string tCafeBearEventEnd = mInfoController.GetStringData("CafeBearEventEnd");
				
				// Empty means the bear still stands and the tile stays walkable; "Y" means
				// BEARFALL already knocked it down, so the tile blocks and the fallen bear shows.
				// Any other value changes nothing.
				if (tCafeBearEventEnd == string.Empty) {
					mTile_4_12_info.mEnableMove = true;
				} else if (tCafeBearEventEnd == "Y")
				{
					mTile_4_12_info.mEnableMove = false;
					mFallBearObject.SetActive (true);
					mStandBearObject.SetActive (false);
				}
			} else {
				mFallDollObject.SetActive (true);
			}
		}
		// The tile 14_6 door state is only set after the stage-one door lock; otherwise it keeps
		// its inspector value.
		if (tSTAGE_ONE_COMPLETION_DOOR_LOCK == "Y") {
			string tLOCK_CafeDoor_UNLOCK = mInfoController.GetStringData("LOCK_CafeDoor_UNLOCK");
			
			if (tLOCK_CafeDoor_UNLOCK == "Y") {
				mTile_14_6_event.mEventState = "UNLOCK";
			} else {
				mTile_14_6_event.mEventState = "LOCK";
			}
		}

		csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");

		// Monster alive: tile 12_9 opens now, the 5_0 event locks until the walk ends, and
		// CreateMonsterFoot runs 4 seconds later. Monster dead: the 5_0 event is unlocked.
		if (tFootMonster == "Y") {
			string FootMonsterDie = mInfoController.GetStringData ("FootMonsterDie");
			if (FootMonsterDie == string.Empty) {
				mTile_12_9_info.mEnableMove = true;
				Invoke ("CreateMonsterFoot", 4f);
				mTile_5_0_Event.mEventState = "LOCK";
			} else {
				mTile_5_0_Event.mEventState = "UNLOCK";
			}
		} else {
			mTile_12_9_info.mEnableMove = false;
		}

	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);



		if (_tag == "BEARFALL") {
			// The bear falls only once the rusty knife has been used, and only once per save
			// because CafeBearEventEnd is set at the end.
			string UsedKeyCheck_item_1_7_rusty_knife = mInfoController.GetStringData("UsedKeyCheck_item_1_7_rusty_knife");
			if (UsedKeyCheck_item_1_7_rusty_knife == "Y") {
				string tCafeBearEventEnd = mInfoController.GetStringData("CafeBearEventEnd");
				if (tCafeBearEventEnd == string.Empty) {
					AudioController.Play ("sound_3_36_bee_carcasses");
					mBloodBearObject.SetActive (false);
					mFallBearObject.SetActive (true);
					mStandBearObject.SetActive (false);
					mTile_4_12_info.mEnableMove = false;
					mPlayController.ShowMessagePopup (LO.String("text_1_8_16"), null, string.Empty);
					mInfoController.SetStringData ("CafeBearEventEnd", "Y");
				}
			}

		}
		// Uses the same one-shot flag that CustomStart checks, so the child stays hidden on later
		// visits.
		if (_tag == "StartAni") {
			string StartAni = mInfoController.GetStringData("STARTANI_1_8");
			if (StartAni == string.Empty) {
				mChildObject.SetActive (false);
				mInfoController.SetStringData ("STARTANI_1_8", "Y");
			}
		}


		if (_tag == "MoveCompletion") {
			mMoveCompletion = true;
		}



		// The walk begins only after MoveCompletion. Otherwise the player is stopped: keypad
		// disabled and hidden, idle pose, a centred message, speed zero.
		if (_tag == "MonsterStart") {
			if(mMoveCompletion) {
				if(Mon_Nav == null) {
					Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
				}
				mTile_12_9_info.mEnableMove = false;
				// Tile 12_9 blocks while the monster moves. Each MoveToCurrentPos call names the
				// tag for the next step, so the steps run in order from MonMove_1 to MonMove_7.
				Mon_Nav.MoveToCurrentPos(MonsterMoveObject[0],this,"MonMove_1");
			} else if (!mMoveCompletion) {
				mPlayController.SettingEnableKeyPad(false);
				mPlayController.HideKeyPad();
				mCharController.SetCharAnimStateCompulsionDirection("idle");
				//단일 메세지 표시
				mPlayController.ShowCenterMessageSingle (LO.String("text_1_8_20"), null, string.Empty, string.Empty);
				mCharController.mSpeed = 0;
			}
		} else if (_tag == "MonMove_1") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[1], this, "MonMove_2");
		} else if (_tag == "MonMove_2") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[2], this, "MonMove_3");
		}  else if (_tag == "MonMove_3") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			// Index 1 again: the route returns to the second waypoint before heading on to 3.
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[1], this, "MonMove_4");
		} else if (_tag == "MonMove_4") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[3], this, "MonMove_5");
		} else if (_tag == "MonMove_5") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[4], this, "MonMove_6");
		}else if (_tag == "MonMove_6") {
			if(Mon_Nav == null) {
				Mon_Nav = mFootMonsterObject.GetComponent<csMonsterNav>();
			}
			Mon_Nav.MoveToCurrentPos(MonsterMoveObject[5], this, "MonMove_7");
		} else if (_tag == "MonMove_7") {
			csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");
			Destroy (mFootMonsterObject); 
			mInfoController.SetStringData ("FootMonsterDie", "Y");
			mTile_5_0_Event.mEventState = "UNLOCK";
			mTile_12_9_info.mEnableMove = true;
			mPlayController.SettingEnableKeyPad (true);
			mPlayController.ShowKeyPad ();
		} else if (_tag == "FootMonDie") {
			mTile_12_9_info.mEnableMove = false;
		}
	}

    /// <summary>
    /// Spawns the monster at the player's start tile and parents it to the map container. Its nav
    /// uses this object's tile controller and its direction tracks the player. It then sets
    /// CREATE_FOOT_MONSTER, blocks 12_9 and schedules MonsterStart; with the 4-second delay from
    /// CustomStart, the walk request arrives about 4.2 seconds after start.
    /// </summary>
    private void CreateMonsterFoot()
    {
		if (mFootMonsterObject != null) return;
		GameObject pStartPosition = mCharController.mPlayerStartTile;
		
		csTileController tTileController = mPlayController.mMapContainer.GetComponent<csTileController>();
		GameObject pPlayerObject = mPlayController.mPlayerObject;
		
		mFootMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("All_Map_Foot_Monster_base");
		mFootMonsterObject.transform.parent = mPlayController.mMapContainer.transform;
		
		csCharacterController tCharacterController = pPlayerObject.GetComponent<csCharacterController>();
		
		csMonsterNav tMonsterNav = mFootMonsterObject.GetComponent<csMonsterNav>();
		tMonsterNav.mTileController = gameObject.GetComponent<csTileController>();
		tMonsterNav.mStartPosition = pStartPosition;
		mFootMonsterObject.transform.position = tMonsterNav.mStartPosition.transform.position;
		
		
		csMonsterDirection tMonsterDirection = mFootMonsterObject.GetComponent<csMonsterDirection>();
		tMonsterDirection.mPlayerObject = pPlayerObject;
		
		mInfoController.SetStringData ("CREATE_FOOT_MONSTER", "Y");
		mTile_12_9_info.mEnableMove = false;
		Invoke("MonsterStart", 0.2f);

		csBGMManager.GetInstance().PlayBGM ("BGM_monster");
    }

    /// <summary>
    /// Parameterless wrapper so Invoke, which calls by method name, can deliver the MonsterStart
    /// tag to Listener.
    /// </summary>
    private void MonsterStart()
    {
        Listener("MonsterStart", null);
    }
}
