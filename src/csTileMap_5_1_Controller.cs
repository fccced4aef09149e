using UnityEngine;

/// <summary>
/// Room controller for 5_1: the emergency box, the doll table and the B5 door are rebuilt from the
/// saved flags; the eye's speed rule reads mPlayController through this controller.
/// </summary>
public class csTileMap_5_1_Controller : csEventTileMapBase
{
	// 비상 박스
	public GameObject mOpenBox;
	public GameObject mEmptyBox;

	// 인형 테이블
	public GameObject mStandDollObject;
	public GameObject mNotKeyDollObject;

	// B5 문
	public csItemHaveEvent mB5DoorTile;
	public GameObject mB5_Enter_Door;

	public override void CustomStart()
	{
		base.CustomStart();

		string getPoison = mInfoController.GetStringData("Get_Item_Poison_5_1");
		if (getPoison == "Y")
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_Bertrand_DEJEAN_Intro");
		}
		else
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");
		}

		// The five monsters the poison knife was for (the moving fish of 5_6, the frames of 5_7,
		// 5_8 and 5_9, the heart of 5_10) are dead: the doll on the table may now break.
		if (mInfoController.GetStringData("Used_Poison_5_6") == "Y"
			&& mInfoController.GetStringData("Used_Poison_5_7") == "Y"
			&& mInfoController.GetStringData("Used_Poison_5_8") == "Y"
			&& mInfoController.GetStringData("Used_Poison_5_9") == "Y"
			&& mInfoController.GetStringData("Used_Poison_5_10") == "Y")
		{
			mInfoController.SetStringData("LastAniEnd", "Y");
		}

		RefreshState();
	}

	public void RefreshState()
	{
		// The box is opened with the emergency key and emptied when the respirator is taken.
		string usedKey = mInfoController.GetStringData("Used_Item_EmergencyKey");
		string getRespirator = mInfoController.GetStringData("GetRespirator_5_1");
		mOpenBox.SetActive(usedKey == "Y" && getRespirator == string.Empty);
		mEmptyBox.SetActive(getRespirator == "Y");

		// The doll stands once all five parts are placed; after the B5 key only the doll without
		// the key is left.
		string allDoll = mInfoController.GetStringData("Used_Item_AllDoll");
		string getB5Key = mInfoController.GetStringData("Get_Item_B5_key");
		mStandDollObject.SetActive(allDoll == "Y" && getB5Key == string.Empty);
		mNotKeyDollObject.SetActive(getB5Key == "Y");

		// The B5 key opened the door for good.
		if (mInfoController.GetStringData("B5_Enter") == "Y")
		{
			mB5DoorTile.mEventType = "DOOR";
			mB5DoorTile.mEventState = "UNLOCK";
			mB5_Enter_Door.SetActive(true);
		}
	}
}
