/*
 * Adds chair traps to a map in danger mode. CustomStart puts every chair animator in its "default"
 * pose; Listener maps PASSTYPE_1 to PASSTYPE_4 onto indices 0 to 3 for MoveObjectIndex, which
 * moves that chair once and swaps which tile allows movement. mChairContainer, mLockContainer and
 * mReleeaseContainer are parallel lists read at the same index, so each must hold an entry for
 * every index used.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_5_Controller : csEventTileMapBase
{ 	
	public GameObject mMonster = null;
	
	//目前鎖定的椅子動畫
	public List<Animator> mChairContainer = new List<Animator>();
	public List<GameObject> mLockContainer = new List<GameObject> ();
	public List<GameObject> mReleeaseContainer = new List<GameObject> ();
	/// <summary>
	/// Remembers moved chairs by index string, e.g. "2"; it lives only on this component and is not
	/// written to mInfoController.
	/// </summary>
	public Dictionary<string,bool> mSettingContainer = new Dictionary<string,bool> ();
	
	public override void CustomStart(){
		base.CustomStart ();
		
		//设置椅子不移动
		for (int i = 0; i < mChairContainer.Count; i++) {
			Animator aAnimator = mChairContainer[i];
			aAnimator.SetTrigger("default");
		}
	}
	
	public override void Listener(string _tag, Dictionary<string,string> _info){
		base.Listener (_tag, _info);
		
		if (_tag == "SettingDoneListener") {//进入这个该关的时候, 怪物出现
			// The spawn is queued before the music is chosen; after 2 seconds
			// CreateDangerModeMonster skips spawning if a monster exists or danger mode is off.
			Invoke ("CreateDangerModeMonster", 2f);
			
			string aDangerMonster = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
			if (aDangerMonster == "Y") {
				csBGMManager.GetInstance ().PlayBGM ("BGM_monster");
			} else {
				csBGMManager.GetInstance ().PlayBGM ("BGM_floor_B1_SiJ_Never_Look_Back");
			}
		} else if (_tag == "PASSTYPE_1") {
			MoveObjectIndex(0);
		} else if (_tag == "PASSTYPE_2") {
			MoveObjectIndex(1);
		} else if (_tag == "PASSTYPE_3") {
			MoveObjectIndex(2);
		} else if (_tag == "PASSTYPE_4") {
			MoveObjectIndex(3);
		}
	}

	public void CreateDangerModeMonster(){
		
		if (mMonster != null) {
			return;
		}
		
		string aMonsterState = mInfoController.GetStringData ("Event_Floor_B2_Monster_DangerMode");
		if (aMonsterState != "Y") {
			return;
		}
		
		csPlayGameController aGameController = mPlayObject.GetComponent<csPlayGameController> ();
		GameObject aPlayer = aGameController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("Monster_Fish_People_Base");
		mMonster.transform.parent = aGameController.mMapContainer.transform;
		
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
	
	public void MoveObjectIndex(int _index){
		string aMonsterState = mInfoController.GetStringData("Event_Floor_B2_Monster_DangerMode");
		if( aMonsterState != "Y" ){
			return;
		}
		
		bool aKeyEnable = mInfoController.ItemEnableGetState ("item_2_7_B2_key");
		// Once the B2 key item is enabled the chairs no longer move.
		if (aKeyEnable) {
			return;
		}
		
		// Dictionary.Add throws on a duplicate key, so this check both stops a second move and
		// keeps the Add below from failing.
		if (mSettingContainer.ContainsKey(_index.ToString ()) == true) {
			return;
		}
		
		AudioController.Play ("sound_2_91_chair4");
		
		//记录我已经移动过了
		mSettingContainer.Add(_index.ToString(), true);
		
		//设置椅子开始移动
		Animator aAnimator = mChairContainer[_index];
		
		//AI 禁止在这个范围移动
		csTileInfo aDiseableInfo = mLockContainer[_index].GetComponent<csTileInfo>();
		//AI 允许在这个范围移动
		csTileInfo aEnableInfo = mReleeaseContainer[_index].GetComponent<csTileInfo>();
		
		//开使移动
		aAnimator.SetTrigger ("move");
		// mEnableMove is changed on both tiles together, so the movable area follows the chair.
		aDiseableInfo.mEnableMove = false;
		aEnableInfo.mEnableMove = true;
	}
}
