/*
 * Plays the "BGM_Beethoven_Ode_To_Joy" track on start and passes every event straight to the base
 * listener. CreateMonster spawns the boss once.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_7_6_Controller : csEventTileMapBase {

	public GameObject mMonster;

	public override void CustomStart()
	{
		base.CustomStart();
		csBGMManager.GetInstance().PlayBGM("BGM_Beethoven_Ode_To_Joy");
	}
	
	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);
	}

	/// <summary>
	/// The non-null check on mMonster limits this to one boss. The boss starts on the player's
	/// start tile and is handed the player object.
	/// </summary>
	public void CreateMonster()
	{
		if(mMonster != null) return;

		csPlayGameController playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject playerObject = playGameController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterBoss_Base");
		mMonster.transform.parent = playGameController.mMapContainer.transform;
		
		csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
		monsterNav.mTileController = gameObject.GetComponent<csTileController>();
		monsterNav.mStartPosition = mCharController.mPlayerStartTile;
		mMonster.transform.position = monsterNav.mStartPosition.transform.position;
		
		csMonsterBossCustom monsterBossCustom = mMonster.GetComponent<csMonsterBossCustom>();
		monsterBossCustom.mPlayerObject = playerObject;
	}

}
