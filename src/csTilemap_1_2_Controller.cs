/*
 * Sets up this map from saved flags: it chooses which image, blood and shadow objects show and
 * which message keys three info tiles display. Then it either schedules the foot monster or plays
 * the normal floor music. Only the first matching state branch applies, and CREATE_FISH_MONSTER
 * "N" is checked first. CreateMonsterFoot here only spawns the monster and switches the music; it
 * schedules no walk, and Listener adds nothing to the base handling.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTilemap_1_2_Controller : csEventTileMapBase
{
	/// <summary>
	/// Spawned monster; a non-null value makes CreateMonsterFoot return without spawning again.
	/// </summary>
	private GameObject mFootMonsterObject = null;

	public csEventInfoMessage mTile_3_3_info;

	public csEventInfoMessage mTile_3_7_info;

	public csEventInfoMessage mTile_3_11_info;

	public GameObject mImageChange;

	public GameObject mEmptyImageObject;
	public GameObject mEmptyAllFrameImageObject;

	public GameObject mBloodEffectObject;

	
	
	public override void CustomStart()
	{
		string tTilemap_1_2 = mInfoController.GetStringData("Tilemap_1_2");
		if (tTilemap_1_2 == string.Empty) {
			mInfoController.SetStringData("Tilemap_1_2", "Y");
		}
		string tSTAGEONESTART = mInfoController.GetStringData("STAGEONESTART");
		string tSTAGE_ONE_COMPLETION_DOOR_LOCK = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
		string CREATE_FISH_MONSTER = mInfoController.GetStringData("CREATE_FISH_MONSTER");
		
		string tFootMonster = mInfoController.GetStringData("AllMapFootMonster");
		
		// Fish-monster state: all three info tiles share the message key text_1_2_9, and the
		// shadow is enabled.
		if (CREATE_FISH_MONSTER == "N") {
			mEmptyAllFrameImageObject.SetActive(true);
			mBloodEffectObject.SetActive(true);
			mPlayController.SetEnableShadow(true);
			mTile_3_3_info.mMessage = "text_1_2_9";
			mTile_3_7_info.mMessage = "text_1_2_9";
			mTile_3_11_info.mMessage = "text_1_2_9";
			
		} else if ((tSTAGEONESTART == "Y") && (tSTAGE_ONE_COMPLETION_DOOR_LOCK == string.Empty)) {
			mImageChange.SetActive (true);
			mPlayController.SetEnableShadow(true);
			mTile_3_7_info.mMessage = "text_1_2_7";
			mTile_3_7_info.mSoundString = "sound_2_16_laugh";
			
		} else if ((tSTAGEONESTART == "Y") && (tSTAGE_ONE_COMPLETION_DOOR_LOCK == "Y")){
			mImageChange.SetActive (true);
			mPlayController.SetEnableShadow(true);
			mEmptyImageObject.SetActive(true);
			mTile_3_7_info.mMessage = "text_1_2_8";
			
		} 
		// When the monster is going to spawn, no floor music starts here; CreateMonsterFoot starts
		// the monster music one second later.
		if (tFootMonster == "Y") {
			string FootMonsterDie = mInfoController.GetStringData ("FootMonsterDie");
			if (FootMonsterDie == string.Empty) {
				Invoke ("CreateMonsterFoot", 1f);
			} else {
				csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");
			}
		} else {
			csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");
		}


	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);




	}



    /// <summary>
    /// Places the monster on the player's start tile under the map container. It navigates with
    /// this object's tile controller and faces the player, and CREATE_FOOT_MONSTER is recorded.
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

		csBGMManager.GetInstance().PlayBGM ("BGM_monster");
    }
}
