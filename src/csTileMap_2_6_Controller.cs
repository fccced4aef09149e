/*
 * Runs one map's skull puzzle, desk drawers, sketch and its two ways of spawning the fish monster.
 * CustomStart shows both drawers only when the desk open flag is "Y" and hides the sketch once the
 * tape item is enabled. StartTimerWaitMonster makes all three skulls laugh and calls CreateMonster
 * five seconds later, while SettingDoneListener queues CreateDangerModeMonster after two; both
 * spawners share mMonster, so whichever runs first creates the monster and the other returns.
 * OnDisable stops the laugh sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_6_Controller : csEventTileMapBase
{
	public csEvent_2_6_skull mSkullComponent1 = null;
	public csEvent_2_6_skull mSkullComponent2 = null;
	public csEvent_2_6_skull mSkullComponent3 = null;
	
	public GameObject mDeskDraw1 = null;
	public GameObject mDeskDraw2 = null;
	
	public GameObject mMonster = null;
	/// <summary>
	/// Tile where CreateMonster places the monster, unlike the danger-mode spawn, which uses the
	/// player start tile.
	/// </summary>
	public GameObject mMonsterBeginTile = null;
	
	public GameObject mSketchObject = null;
	
	public override void CustomStart(){
		base.CustomStart();
		
		RefreshDeskState ();
	}
	
	public override void Listener(string _tag, Dictionary<string,string> _info){
		base.Listener (_tag, _info);
		
		if (_tag == "SettingDoneListener") {//进入这个该关的时候, 怪物出现
			Invoke ("CreateDangerModeMonster", 2f);
			
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			if (aDangerMonster == "Y") {
				csBGMManager.GetInstance ().PlayBGM ("BGM_monster");
			} else {
				csBGMManager.GetInstance ().PlayBGM ("BGM_floor_B1_SiJ_Never_Look_Back");
			}
		}
	}
	
	/// <summary>
	/// True only when all three skulls report IsCorrect; it stops at the first wrong one, so later
	/// skulls are not checked.
	/// </summary>
	public bool CheckSkullSuccess(){
		if (mSkullComponent1.IsCorrect () == false) {
			return false;
		}
		
		if (mSkullComponent2.IsCorrect () == false) {
			return false;
		}
		
		if (mSkullComponent3.IsCorrect () == false) {
			return false;
		}
		
		return true;
	}
	
	public void RefreshDeskState(){
		string aDrawEvent = mInfoController.GetStringData ("Event_2_6_desk_Open");
		if (aDrawEvent == "Y") {
			mDeskDraw1.SetActive (true);
			mDeskDraw2.SetActive (true);
		} else {
			mDeskDraw1.SetActive (false);
			mDeskDraw2.SetActive (false);
		}
		
		bool aTapeEnable = mInfoController.ItemEnableGetState ("item_2_6_tape");
		mSketchObject.SetActive (!aTapeEnable);
	}
	
	public void StartTimerWaitMonster(){
		Invoke ("CreateMonster", 5.0f);
		
		mSkullComponent1.mSkullAnimator.SetTrigger ("laugh");
		mSkullComponent2.mSkullAnimator.SetTrigger ("laugh");
		mSkullComponent3.mSkullAnimator.SetTrigger ("laugh");
		// Starting the sound only when it is not already playing avoids stacked laugh sounds if
		// this runs again before it ends.
		if (AudioController.IsPlaying ("sound_2_92_skull_laugh") == false) {
			AudioController.Play ("sound_2_92_skull_laugh");
		}
	}
	
	/// <summary>
	/// Without this the laugh sound could keep playing after this map is disabled.
	/// </summary>
	void OnDisable(){
		if (AudioController.IsPlaying("sound_2_92_skull_laugh") == true) {
			AudioController.Stop("sound_2_92_skull_laugh");
		}
	}
	
	public void CreateMonster(){
		
		if (mMonster != null) {
			return;
		}
		
		// The dash sound plays only when a monster is actually created, since the null check
		// returns first.
		AudioController.Play ("sound_2_93_fish_man_dash");
		
		csTileInfo aTile = mMonsterBeginTile.GetComponent<csTileInfo> ();
		csPlayGameController aGameController = mPlayObject.GetComponent<csPlayGameController> ();
		csTileController aController = aGameController.mMapContainer.GetComponent<csTileController> ();
		GameObject aPlayer = aGameController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("Monster_Fish_People_Base");
		mMonster.transform.parent = aGameController.mMapContainer.transform;
		
		csCharacterController aChar = aPlayer.GetComponent<csCharacterController> ();
		csMonsterNav aNav = mMonster.GetComponent<csMonsterNav> ();
		aNav.mTileController = gameObject.GetComponent<csTileController> ();
		aNav.mStartPosition = mMonsterBeginTile;
		// A fixed speed of 6.0, whereas the danger-mode spawn derives it from the player speed
		// divided by 10.
		aNav.mSpeed = 6.0f;
		aNav.mFindPathOffset = 3;
		mMonster.transform.position = aNav.mStartPosition.transform.position;
		
		csMonsterDirection aMonsterDirection = mMonster.GetComponent<csMonsterDirection> ();
		aMonsterDirection.mPlayerObject = aPlayer;
	}

	/// <summary>
	/// Same guard as CreateMonster plus a danger-mode check; speed is player speed / 10, e.g. "80"
	/// gives 8.0, and a non-numeric string makes float.Parse throw.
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
		aNav.mSpeed = float.Parse (aPlayerMoveSpeed)/10;
		
		aNav.mFindPathOffset = 3;
		
		mMonster.transform.position = aNav.mStartPosition.transform.position;
		
		csMonsterDirection aMonsterDirection = mMonster.GetComponent<csMonsterDirection> ();
		aMonsterDirection.mPlayerObject = aPlayer;
	}
}
