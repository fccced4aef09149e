/*
 * Drives the scripted scenery of one map from flags kept in mInfoController; the code reads "Y" as
 * done and an empty string as not yet happened. CustomStart restores the visible state on entry:
 * the eyes are hidden, the ghost animator gets its start or finished trigger, the door is locked
 * or unlocked, and the blood shows until the tape item is enabled. Listener then reacts to tags:
 * each PASS tag flashes its own eye once, SettingDoneListener starts the ghost effect once, picks
 * the music and schedules the monster, and DROPDIE kills the player in danger mode. Delayed calls
 * go through Invoke by method name, so renaming those methods breaks them.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_1_Controller : csEventTileMapBase
{ 	
	public GameObject mEyeObject1 = null;
	public GameObject mEyeObject2 = null;
	public GameObject mEyeObject3 = null;
	public GameObject mEyeObject4 = null;
	public Animator mGhostEffectAnimator = null;
	public GameObject mMonster = null;
	/// <summary>
	/// Door whose mEventState is rewritten to "UNLOCK" or "LOCK" each time CustomStart runs, from
	/// the computer clear flag.
	/// </summary>
	public csItemHaveEvent mDownDoor = null;
	public GameObject mBloodObject = null;

	public override void CustomStart()
	{
		mEyeObject1.SetActive(false);
		mEyeObject2.SetActive(false);
		mEyeObject3.SetActive(false);
		mEyeObject4.SetActive(false);

		// With the flag already "Y", "done" is triggered here, and SettingDoneListener will not
		// trigger "start" again.
		string aPlayAnimDone = mInfoController.GetStringData("Event_2_1_ghost_AnimDone");
		if (aPlayAnimDone == "Y")
		{
			mGhostEffectAnimator.SetTrigger("done");
		}
		else
		{
			mGhostEffectAnimator.SetTrigger("default");
		}
		
		string aTapeClear = mInfoController.GetStringData("Event_2_9_computer_Clear");
		// Only the exact value "Y" unlocks; an empty or any other value leaves the door locked.
		if (aTapeClear == "Y")
		{
			mDownDoor.mEventState = "UNLOCK";
		}
		else
		{
			mDownDoor.mEventState = "LOCK";
		}

		bool aTapeEnable = mInfoController.ItemEnableGetState("item_2_6_tape");
		mBloodObject.SetActive(!aTapeEnable);
	}

	void Update()
	{

	}
	
	public override void Listener(string _tag = "", Dictionary<string,string> _info = null)
	{
		if (_tag == "PASS_1ST") {
			string aUsed = mInfoController.GetStringData ("TileMap_2_1_EyeUsed_1");
			string aFirstQuestClear = mInfoController.GetStringData ("state_Clear_2_9_first_Quest");
			// The used flag is written before the eye appears, so each eye flashes at most once
			// while its flag stays "Y", and none flash until the first quest is cleared.
			if (aUsed == string.Empty && aFirstQuestClear == "Y") {
				mInfoController.SetStringData ("TileMap_2_1_EyeUsed_1", "Y");
				mEyeObject1.SetActive (true);
				// The eye stays visible for 0.5 seconds before HideEyeObject1 turns it off again.
				Invoke ("HideEyeObject1", 0.5f);
				
				AudioController.Play ("sound_2_77_cave");
			}
		} else if (_tag == "PASS_2ST") {
			string aUsed = mInfoController.GetStringData ("TileMap_2_1_EyeUsed_2");
			string aFirstQuestClear = mInfoController.GetStringData ("state_Clear_2_9_first_Quest");
			if (aUsed == string.Empty && aFirstQuestClear == "Y") {
				mInfoController.SetStringData ("TileMap_2_1_EyeUsed_2", "Y");
				mEyeObject2.SetActive (true);
				Invoke ("HideEyeObject2", 0.5f);		
				
				AudioController.Play ("sound_2_77_cave");
			}
		} else if (_tag == "PASS_3ST") {
			string aUsed = mInfoController.GetStringData ("TileMap_2_1_EyeUsed_3");
			string aFirstQuestClear = mInfoController.GetStringData ("state_Clear_2_9_first_Quest");
			if (aUsed == string.Empty && aFirstQuestClear == "Y") {
				mInfoController.SetStringData ("TileMap_2_1_EyeUsed_3", "Y");
				mEyeObject3.SetActive (true);
				Invoke ("HideEyeObject3", 0.5f);								
				AudioController.Play ("sound_2_77_cave");
			}
		} else if (_tag == "PASS_4ST") {
			string aUsed = mInfoController.GetStringData ("TileMap_2_1_EyeUsed_4");
			string aFirstQuestClear = mInfoController.GetStringData ("state_Clear_2_9_first_Quest");
			if (aUsed == string.Empty && aFirstQuestClear == "Y") {
				mInfoController.SetStringData ("TileMap_2_1_EyeUsed_4", "Y");
				mEyeObject4.SetActive (true);
				Invoke ("HideEyeObject4", 0.5f);								
				AudioController.Play ("sound_2_77_cave");
			}
		} else if (_tag == "SettingDoneListener") {
			string aTapeGetState = mInfoController.GetStringData ("Event_item_2_6_tape_Get_State");
			string aGhostAnimaEvent = mInfoController.GetStringData ("Event_2_1_ghost_AnimDone");
			// Storing the flag here is what makes CustomStart choose "done" instead of "default"
			// on later visits.
			if (aTapeGetState == "Y" && aGhostAnimaEvent == string.Empty) {
				mInfoController.SetStringData ("Event_2_1_ghost_AnimDone", "Y"); 
				
				mGhostEffectAnimator.SetTrigger ("start");
			}

			//進入這個該關的時候, 怪物出現
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			if (aDangerMonster == "Y") {
				csBGMManager.GetInstance ().PlayBGM ("BGM_monster");
			} else {
				csBGMManager.GetInstance ().PlayBGM ("BGM_floor_B1_SiJ_Never_Look_Back");
			}

			// Scheduled even outside danger mode; after the 2 seconds CreateDangerModeMonster
			// rechecks the flag and returns without spawning.
			Invoke ("CreateDangerModeMonster", 2f);
		} else if (_tag == "DROPDIE") {
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			// Falling is fatal only while danger mode is on; otherwise the tag has no effect.
			if (aDangerMonster == "Y") {
				AudioController.Play("sound_5_68_falling");
				mCharController.CharacterDie ("fall_die", 0.5f);
			}
		}
	}

	public void HideEyeObject1(){
		mEyeObject1.SetActive (false);
	}

	public void HideEyeObject2(){
		mEyeObject2.SetActive (false);
	}

	public void HideEyeObject3(){
		mEyeObject3.SetActive (false);
	}

	public void HideEyeObject4(){
		mEyeObject4.SetActive (false);
	}

	/// <summary>
	/// Spawns at most one monster per controller: it returns if mMonster is set or danger mode is
	/// off, otherwise builds the prefab under the map container, starts it at the player start tile
	/// on this object's tile controller, and aims its direction component at the player.
	/// </summary>
	public void CreateDangerModeMonster(){
		
		if (mMonster != null) {
			return;
		}
		
		string aMonsterState = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
		if (aMonsterState != "Y") {
			return;
		}
		
		csTileInfo aTile = mCharController.mPlayerStartTile.GetComponent<csTileInfo> ();
		csPlayGameController aGameController = mPlayObject.GetComponent<csPlayGameController> ();
		csTileController aController = aGameController.mMapContainer.GetComponent<csTileController> ();
		GameObject aPlayer = aGameController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("Monster_Fish_People_Base");
		mMonster.transform.parent = aGameController.mMapContainer.transform;
		
		csCharacterController aChar = aPlayer.GetComponent<csCharacterController> ();
		csMonsterNav aNav = mMonster.GetComponent<csMonsterNav> ();
		aNav.mTileController = gameObject.GetComponent<csTileController> ();
		aNav.mStartPosition = mCharController.mPlayerStartTile;
		
		string aPlayerMoveSpeed = csCashItemInfoManager.GetInstance ().GetCurrentPlayerSpeed ();
		// Monster speed is a tenth of the player speed string, e.g. "60" becomes 6.0; a string
		// float.Parse cannot read throws here, after mMonster is already assigned.
		aNav.mSpeed = float.Parse (aPlayerMoveSpeed)/10;
		
		aNav.mFindPathOffset = 3;
		
		mMonster.transform.position = aNav.mStartPosition.transform.position;
		
		csMonsterDirection aMonsterDirection = mMonster.GetComponent<csMonsterDirection> ();
		aMonsterDirection.mPlayerObject = aPlayer;
	}
}
