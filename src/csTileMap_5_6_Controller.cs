using UnityEngine;

/// <summary>
/// Room controller for 5_6: the moving frame. Once the poison knife has killed the fish in it
/// ("Dead_Map_5_6"), the frame stays on its first spot with the dead fish; the head doll stays
/// gone once taken.
/// </summary>
public class csTileMap_5_6_Controller : csEventTileMapBase
{
	public csEvent_5_FrameCheck mFrameCheck;
	public GameObject mHeadDollObject;

	public override void CustomStart()
	{
		base.CustomStart();

		csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");

		string deadMap = mInfoController.GetStringData("Dead_Map_5_6");
		if (deadMap == "Y")
		{
			// Stops the frame's cycle; it checks isPlay before every step.
			mFrameCheck.mFrameMove.isPlay = false;
			mFrameCheck.mFrameObject.transform.position = mFrameCheck.mFrameMove.mTargetObjectList[0].transform.position;
			mFrameCheck.mBloodEffect.SetActive(true);
			mFrameCheck.mStandFishObject.SetActive(false);
			mFrameCheck.mDeadFishObject.SetActive(true);
		}

		string getHead = mInfoController.GetStringData("Get_Item_HeadDoll_5_6");
		if (getHead == "Y")
		{
			mHeadDollObject.SetActive(false);
		}
	}
}
