/*
 * Starts an ending sequence on a rainy map, or hands the sequence off. CustomStart clears the
 * "BadEnding" flag and locks the keypad. Then, by the "OriginalEnding_Start" flag, it either runs
 * the Start_Ani chain here or passes the controllers to mOriginComponent. Each camera pan, walk or
 * dialogue popup in Listener names the next tag as its callback, so the steps run in order. The
 * chain spawns the mother, plays a dialogue, sends both characters to tile (1,11), removes the
 * player, pans to the window and, under a black cover, loads another map at a fixed position.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_8_1_Controller : csEventTileMapBase {

	public GameObject mAriMom;
	/// <summary>
	/// The mother's spawn point; it is both her nav start and her placement.
	/// </summary>
	public GameObject mAriMomStartPos;
	public GameObject mWindowObject;
	/// <summary>
	/// Camera target for Start_Ani_4.
	/// </summary>
	public GameObject mTarget_Ani_4;

	public csTileMap_8_1_Origin mOriginComponent;

	/// <summary>
	/// Only assigned on the empty-flag path of CustomStart, yet every camera step in Listener uses
	/// it.
	/// </summary>
	private csCameraTracking mCameraTracker;
	/// <summary>
	/// Set in Start_Ani_5 after CreateMom, and used again by Start_Ani_8 and Start_Ani_20.
	/// </summary>
	private csMonsterNavAni mMomNavANi;

	public override void CustomStart()
	{		
		csBGMManager.GetInstance().PlayBGM("bgs_heavy_rain");
		
		mInfoController.SetStringData("BadEnding", string.Empty);
		string startFuncMode = mInfoController.GetStringData("OriginalEnding_Start");
		mPlayController.SettingEnableKeyPad(false);
		mPlayController.HideKeyPad();

		// An empty flag plays the chain: the skip button shows, the player idles facing UP, and
		// lifting the cover calls back Start_Ani_1.
		if(startFuncMode == string.Empty)
		{
			mPlayController.mSkipButton.SetActive(true);

			mCharController.SetCharAnimStateCompulsionDirection("idle", "UP");

			mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			mPlayController.DisableBlackCoverUnderUI (this, "Start_Ani_1");
		}
		else
		{
			// The controllers are copied onto the origin component before StartCustom is called.
			mOriginComponent.mPlayController = mPlayController;
			mOriginComponent.mCharController = mCharController;
			mOriginComponent.mInfoController = mInfoController;
			mOriginComponent.mTileController = gameObject.GetComponent<csTileController>();

			mOriginComponent.StartCustom();
		}

	}

	/// <summary>
	/// The defaults let the Start_Ani_2 wrapper call Listener with only a tag. An unknown tag
	/// matches no branch and does nothing.
	/// </summary>
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if(_tag == "Start_Ani_1")
		{
			// A 2 second pause comes before the camera moves to the player. It goes through the
			// wrapper because Invoke only calls parameterless methods by name.
			Invoke("Start_Ani_2", 2.0f);
		}

		else if(_tag == "Start_Ani_2")
		{
			mCameraTracker.ChangeTarget(mPlayController.mPlayerObject, 1.0f, this, "Start_Ani_3");
		}

		else if(_tag == "Start_Ani_3")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_1"), "ari_basic", this, "Start_Ani_4");
		}
		
		else if(_tag == "Start_Ani_4")
		{
			mCameraTracker.ChangeTarget(mTarget_Ani_4, 2.0f, this, "Start_Ani_5");
		}
		
		else if(_tag == "Start_Ani_5")
		{
			CreateMom();
			mMomNavANi = mAriMom.GetComponent<csMonsterNavAni>();
			Vector2 momNavi1 = new Vector2(15, 11);
			// The mother walks to (15,11), and the camera then moves to her in Start_Ani_6.
			mMomNavANi.MoveAndShowDirection (momNavi1, "left", this, "Start_Ani_6");
		}
		
		else if(_tag == "Start_Ani_6")
		{
			mCameraTracker.ChangeTarget (mAriMom, 1.0f, this, "Start_Ani_7");
		}
		
		else if (_tag == "Start_Ani_7")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_1"), "mammy_expressionless", this, "Start_Ani_8");
		}

		else if(_tag == "Start_Ani_8")
		{
			Vector2 momNavi2 = new Vector2(7, 4);
			mMomNavANi.MoveAndShowDirection (momNavi2, "left", this, "Start_Ani_9");
		}

		else if(_tag == "Start_Ani_9")
		{
			// The character is disabled and turned RIGHT for the dialogue that follows.
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection("idle", "RIGHT");
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_2"), "mammy_basic", this, "Start_Ani_9_1");
		}
		
		else if(_tag == "Start_Ani_9_1")
		{
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_basic", this, "Start_Ani_10");
		}
		
		else if(_tag == "Start_Ani_10")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_3"), "mammy_longface", this, "Start_Ani_11");
		}

		else if(_tag == "Start_Ani_11")
		{
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_longface", this, "Start_Ani_12");
		}
		
		else if(_tag == "Start_Ani_12")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_4"), "mammy_basic", this, "Start_Ani_13");
		}
		
		else if(_tag == "Start_Ani_13")
		{
			mCharController.SetCharAnimStateCompulsionDirection("nod", "RIGHT");
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_basic", this, "Start_Ani_14");
		}

		else if(_tag == "Start_Ani_14")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_5"), "mammy_basic", this, "Start_Ani_15");
		}

		else if(_tag == "Start_Ani_15")
		{
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_smile", this, "Start_Ani_16");
		}
		
		else if(_tag == "Start_Ani_16")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_6"), "mammy_basic", this, "Start_Ani_17");
		}
		
		else if(_tag == "Start_Ani_17")
		{
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_smile", this, "Start_Ani_18");
		}

		else if(_tag == "Start_Ani_18")
		{
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_1_1"), "ari_longface", this, "Start_Ani_19");
		}

		else if(_tag == "Start_Ani_19")
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_1_7"), "mammy_basic", this, "Start_Ani_20");
		}

		else if(_tag == "Start_Ani_20")
		{
			Vector2 momNavi = new Vector2(1, 11);
			mMomNavANi.MoveAndShowDirection (momNavi, "left", this, "MomHide");
			// The chain splits here. The mother walks to (1,11) and is hidden on arrival via
			// MomHide, while 0.7 s later Start_Ani_21 sends the player to the same tile, whose
			// arrival fires AriHide.
			Invoke("Start_Ani_21", 0.7f);
		}

		else if(_tag == "MomHide")
		{
			mAriMom.SetActive(false);
		}

		else if(_tag == "AriHide")
		{
			// The player object is destroyed before the camera pans to the window. The pan calls
			// back Black, which raises the cover and leads to BlackCover.
			Destroy(mPlayController.mPlayerObject);
			mCameraTracker.ChangeTarget(mWindowObject, 1.0f, this, "Black");
		}

		else if(_tag == "BlackCover")
		{
			// After Recompose, the tile controller is pointed at the play controller's player
			// object, which stays inactive during the load.
			mPlayController.Recompose();

			csTileController tileController = gameObject.GetComponent<csTileController>();
			tileController.mPlayerObject = mPlayController.mPlayerObject;
			mPlayController.mPlayerObject.SetActive(false);
			Dictionary<string, string> currentInfoDic = new Dictionary<string, string>();
			// Loads map "TileMap_8_4_generated" facing UP at X 13, Y 20. The info and the
			// "currentload" mode are stored before CurrentLoadMap is called.
			currentInfoDic["NAME"] = "TileMap_8_4_generated";
			currentInfoDic["UserCurrentMapDirection"] = "UP";
			currentInfoDic["UserCurrentMapPosX"] = "13";
			currentInfoDic["UserCurrentMapPosY"] = "20";
			mPlayController.mCurrentPlayerInfoDic = currentInfoDic;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		}

		else if(_tag == "Black")
		{
			mPlayController.EnableBlackCoverUnderUI(this, "BlackCover");
		}
	}

	/// <summary>
	/// Parameterless wrapper so Invoke can reach the Start_Ani_2 step of Listener.
	/// </summary>
	private void Start_Ani_2()
	{
		Listener("Start_Ani_2");
	}

	/// <summary>
	/// Walks the player to (1,11), the tile the mother left by; arrival fires AriHide.
	/// </summary>
	private void Start_Ani_21()
	{
		Vector2 momNavi = new Vector2(1, 11);
		csCharacterNav characterNav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
		characterNav.MoveAndShowDirection (momNavi, "left", this, "AriHide");
	}

	/// <summary>
	/// Spawns the mother prefab under the map container, gives its nav the tile controller and
	/// start point, and places her there. There is no guard, so each call creates a new object and
	/// overwrites mAriMom.
	/// </summary>
	public void CreateMom()
	{
		csPlayGameController playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject playerObject = playGameController.mPlayerObject;
		
		mAriMom = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("AriMomBase");
		mAriMom.transform.parent = playGameController.mMapContainer.transform;
		
		csMonsterNavAni monsterNav = mAriMom.GetComponent<csMonsterNavAni>();
		monsterNav.mTileController = gameObject.GetComponent<csTileController>();
		monsterNav.mStartPosition = mAriMomStartPos;
		mAriMom.transform.position = mAriMomStartPos.transform.position;
	}


	
}
