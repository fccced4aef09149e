using UnityEngine;

/// <summary>
/// Room controller for 5_9: the crabs read mPlayController and mInfoController through this
/// controller. The legs doll stays gone once taken, and the frame monster stays dead once the
/// poison knife was used on it ("Used_Poison_5_9").
/// </summary>
public class csTileMap_5_9_Controller : csEventTileMapBase
{
	public GameObject mLegsDollObject;
	public csEvent_5_6_frame mFrameEvent;

	public override void CustomStart()
	{
		base.CustomStart();

		csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");

		string getLegs = mInfoController.GetStringData("Get_Item_LegsDoll_5_9");
		if (getLegs == "Y")
		{
			mLegsDollObject.SetActive(false);
		}

		string usedPoison = mInfoController.GetStringData("Used_Poison_5_9");
		if (usedPoison == "Y")
		{
			mFrameEvent.mBloodEffect.SetActive(true);
			mFrameEvent.mBloodMon.SetActive(true);
			mFrameEvent.mStandMon.SetActive(false);
		}
	}
}
