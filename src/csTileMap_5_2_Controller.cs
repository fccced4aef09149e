using UnityEngine;

/// <summary>
/// Room controller for 5_2: the claw hammer's spot is rebuilt from its flag, and once the hand
/// monster has caught the player (mIsPlayerDeadMode) the hand drags the player in during the death
/// delay.
/// </summary>
public class csTileMap_5_2_Controller : csEventTileMapBase
{
	public bool mIsPlayerDeadMode = false;

	public GameObject mHandObject;
	public GameObject mHammerObject;
	public csTileInfo mHammerTile;

	public override void CustomStart()
	{
		base.CustomStart();

		csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");

		// The hammer taken leaves its tile free, as csEvent_5_2_GetHammer does on pickup.
		string getHammer = mInfoController.GetStringData("GETHammer_5_2");
		if (getHammer == "Y")
		{
			mHammerObject.SetActive(false);
			mHammerTile.mEnableMove = true;
		}
	}

	public override void CustomUpdate()
	{
		// 손에 잡혀 끌려감
		if (mIsPlayerDeadMode == true)
		{
			mCharController.transform.position = Vector2.MoveTowards(mCharController.transform.position,
				mHandObject.transform.position, Time.deltaTime * 10.0f);
		}
	}
}
