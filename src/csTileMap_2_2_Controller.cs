/*
 * Keeps one map's shark scene in step with the tape pickup flag and handles its danger-mode
 * events. CustomStart swaps the shark for the broken and blood objects once that flag holds any
 * value. Listener kills the player on BROKENTILE in danger mode, and on SettingDoneListener shows
 * a one-time message with a glass sound while the card key isn't enabled, picks the music and
 * schedules a delayed monster spawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_2_Controller : csEventTileMapBase
{ 		
	public int mSharkCount = 0;
	public GameObject mSharkObject = null;
	public GameObject mBrokenObject = null;
	public GameObject mBloodObject = null;
	public GameObject mMonster = null;
	
	public override void CustomStart(){
		RefreshBrokenObject ();
	}
	
	public override void Listener(string _tag = "",Dictionary<string,string> _info = null){
		//陷阱出现
		if (_tag == "BROKENTILE") {						
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			if (aDangerMonster == "Y") {
				AudioController.Play("sound_5_68_falling");
				mCharController.CharacterDie ("fall_die", 0.5f);
			}
		} else if( _tag == "SettingDoneListener" ){
			//没有钥匙伴随音效
			bool aCardKeyEnable = mInfoController.ItemEnableGetState ("item_2_5_laboratory_cardkey");
			if (aCardKeyEnable == false) {
				string aMessage = mInfoController.GetStringData ("Event_2_2_Message_Sound_Enabled");
				// The message flag is set before the popup, so the message and sound appear only
				// the first time the map is entered without the card key.
				if (aMessage == string.Empty) {
					mInfoController.SetStringData ("Event_2_2_Message_Sound_Enabled", "Y");
					mPlayController.ShowMessagePopup (LO.String ("text_2_2_12"), this, "NOTHING");
					AudioController.Play ("sound_2_79_crash_glass");
				}
			}
			
			//进入这个该关的时候, 怪物出现
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			if (aDangerMonster == "Y") {
				csBGMManager.GetInstance ().PlayBGM ("BGM_monster");
			} else {
				csBGMManager.GetInstance ().PlayBGM ("BGM_floor_B1_SiJ_Never_Look_Back");
			}
			// Runs after 2 seconds whatever the mode; CreateDangerModeMonster rechecks danger mode
			// and an existing mMonster before spawning.
			Invoke ("CreateDangerModeMonster", 2f);
		}
	}
	
	public void TrySharkKill(){
	}
	
	public void RefreshBrokenObject(){
		string aObjectEventState = mInfoController.GetStringData ("Event_item_2_6_tape_Get_State");
		
		// Any non-empty value, not just "Y", switches the scene to the broken state.
		if (aObjectEventState == string.Empty) {
			mSharkObject.SetActive(true);
			mBrokenObject.SetActive(false);
			mBloodObject.SetActive (false);
		} else{
			mSharkObject.SetActive(false);
			mBrokenObject.SetActive(true);
			mBloodObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Returns early when a monster exists or danger mode is off; otherwise spawns one at the
	/// player start tile, parented to the map container, facing the player.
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
		// Speed is the player speed divided by 10, e.g. "50" gives 5.0.
		aNav.mSpeed = float.Parse (aPlayerMoveSpeed)/10;
		
		aNav.mFindPathOffset = 3;
		
		mMonster.transform.position = aNav.mStartPosition.transform.position;
		
		csMonsterDirection aMonsterDirection = mMonster.GetComponent<csMonsterDirection> ();
		aMonsterDirection.mPlayerObject = aPlayer;
	}
}
