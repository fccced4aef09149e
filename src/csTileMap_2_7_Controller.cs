/*
 * Drives the B2 monster event: once setup finishes, it picks the background music from the
 * Event_Floor_B2_Monster_DangerMode flag and, seven seconds later, spawns one chasing monster if
 * that flag is "Y". The delayed spawn reads the flag again, so its value at spawn time is what
 * counts, and mMonster keeps a repeated call from spawning a second monster.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_7_Controller : csEventTileMapBase
{


	public GameObject	mMonster;

	
	public override void Listener(string _tag, Dictionary<string,string> _info) {
		base.Listener(_tag, _info);

		if(_tag == "SettingDoneListener")
		{
			// The delay runs even when danger mode is off; CreateDangerModeMonster then returns
			// without spawning anything.
			Invoke("CreateDangerModeMonster", 7.0f);

			string dangerMode = mInfoController.GetStringData("Event_Floor_B2_Monster_DangerMode");
			
			if(dangerMode == "Y")
			{
				csBGMManager.GetInstance().PlayBGM("BGM_monster");				
			}
			else{
				csBGMManager.GetInstance().PlayBGM("BGM_floor_B1_SiJ_Never_Look_Back");
				
			}
		}
	}
	
	
	public override void CustomStart () {
		base.CustomStart();


	}
	
	public void CreateDangerModeMonster()
	{
		if(mMonster != null)
			return;
		
		string dangerMode = mInfoController.GetStringData("Event_Floor_B2_Monster_DangerMode");
		
		if(dangerMode != "Y")
			return;
		
		csTileInfo startTileInfo = mCharController.mPlayerStartTile.GetComponent<csTileInfo>();
		csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
		csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();
		
		GameObject playerObject = playController.mPlayerObject;	
		
		mMonster  = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Fish_People_Base");
		mMonster.transform.parent = playController.mMapContainer.transform;
		
		csCharacterController charcontroller = playerObject.GetComponent<csCharacterController>();
		
		
		csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
		// Navigation uses the tile controller on this map object, and the monster starts on the
		// player's start tile.
		monsterNav.mTileController = gameObject.GetComponent<csTileController>();
		monsterNav.mStartPosition = mCharController.mPlayerStartTile;
		
		
		string playerSpeedString = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		float playerSpeed = float.Parse(playerSpeedString);	
		
		// The monster moves at a tenth of the parsed player speed, so a speed string of "5" gives
		// 0.5.
		monsterNav.mSpeed = playerSpeed/10.0f;
		monsterNav.mFindPathOffset = 3;
		
		
		mMonster.transform.position = monsterNav.mStartPosition.transform.position;
		
		csMonsterDirection monsterDirection = mMonster.GetComponent<csMonsterDirection>();
		monsterDirection.mPlayerObject = playerObject;
				
	}

}
