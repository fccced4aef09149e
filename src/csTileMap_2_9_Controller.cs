using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller of the video room: the played tape is heard until its movie has ended on 2_8,
/// and a bloody tape in the video brings the monster through the door the player came in.
/// </summary>
public class csTileMap_2_9_Controller : csEventTileMapBase
{
	public GameObject mMonster = null;

	public override void CustomStart()
	{
		base.CustomStart();

		RefreshSoundState();
	}

	/// <summary>
	/// Stops the tape sound when the floor is left so it does not carry over.
	/// </summary>
	void OnDisable()
	{
		AudioController.Stop("sound_2_97_video");
	}

	public void RefreshSoundState()
	{
		string aTapeUsed = mInfoController.GetStringData("item_2_6_tape_used");
		string aMovieDone = mInfoController.GetStringData("MovieAnimationDone");
		if (aTapeUsed == "Y" && aMovieDone != "Y")
		{
			AudioController.Play("sound_2_97_video");
		}
		else
		{
			AudioController.Stop("sound_2_97_video");
		}
	}

	/// <summary>
	/// One monster comes from the player's entry tile; every bloody tape calls this, so a monster
	/// already here stays the only one.
	/// </summary>
	public void CreateMonster()
	{
		if (mMonster != null) {
			return;
		}

		AudioController.Play("sound_2_93_fish_man_dash");

		csPlayGameController aGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject aPlayer = aGameController.mPlayerObject;

		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Fish_People_Base");
		mMonster.transform.parent = aGameController.mMapContainer.transform;

		csMonsterNav aNav = mMonster.GetComponent<csMonsterNav>();
		aNav.mTileController = gameObject.GetComponent<csTileController>();
		aNav.mStartPosition = mCharController.mPlayerStartTile;

		string aPlayerMoveSpeed = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		aNav.mSpeed = float.Parse(aPlayerMoveSpeed) / 10;
		aNav.mFindPathOffset = 3;

		mMonster.transform.position = aNav.mStartPosition.transform.position;

		csMonsterDirection aMonsterDirection = mMonster.GetComponent<csMonsterDirection>();
		aMonsterDirection.mPlayerObject = aPlayer;
	}
}
