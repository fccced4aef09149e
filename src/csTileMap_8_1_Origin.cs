/*
 * Stages the opening cutscene of this tile map, with two branches chosen by the "Return_8_1" info
 * string. StartCustom picks the branch and starts a fade whose callback tag enters Listener. Each
 * step then passes a tag to a popup, a move or a fade, and that call later returns the tag to
 * Listener. On the first visit, a timed series of text objects plays, then the mother and father
 * dialogue, and the scene ends by loading TileMap_8_4_generated. On a return visit, a shorter
 * scene with the father plays and loads TileMap_8_2_generated. ListenerIndex is shared by
 * TextChange and ListenerAni to track how far each chain has gone.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class csTileMap_8_1_Origin : csEventTileMapBase 
{
	/// <summary>
	/// The tile where the mother spawns and the player starts. On a return visit StartCustom
	/// replaces it with mReturnStartPos, and CreateDad also spawns the father here.
	/// </summary>
	public GameObject mAriMomStartPos;
	public GameObject mReturnStartPos;
	public csTileController mTileController;
	public GameObject mFamilyPicture;
	private GameObject mAriMom;
	private csMonsterNavAni mMomAni;

	private GameObject mAriDad;
	private csMonsterNavAni mDadAni;
	private csCharacterNav mCharAni;

	/// <summary>
	/// Intro text objects shown one after another by TextChange, which reads indices 0 to 4, so the
	/// list needs at least five entries.
	/// </summary>
	public List<GameObject> mText_List = new List<GameObject>();


	private csCameraTracking mCameraTracker;
	/// <summary>
	/// Shared step counter. TextChange counts it up to 4 and sets it back to 0 so that ListenerAni
	/// starts from 0; each ListenerAni call then moves it one step on.
	/// </summary>
	private int ListenerIndex;

	public csTileMap_8_1_Origin () 
	{

	}

	/// <summary>
	/// Entry point of the scene. It turns off the keypad so the player cannot steer during the
	/// cutscene, then branches on whether "Return_8_1" is "Y".
	/// </summary>
	public void StartCustom()
	{

		mPlayController.SettingEnableKeyPad (false);
		mPlayController.HideKeyPad();

		//Return
		string Return_8_1 = mInfoController.GetStringData ("Return_8_1");

		mCharAni = mPlayController.mPlayerObject.GetComponent<csCharacterNav> ();

		//CameraSetting
		mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();

		if (Return_8_1 == "Y") 
		{
			mCameraTracker.ChangeTarget(mPlayController.mPlayerObject, 150f, null, null);
			mFamilyPicture.SetActive(false);
			// The father is spawned at mAriMomStartPos, so this reassignment must happen before
			// CreateDad to place him at the return position.
			mAriMomStartPos = mReturnStartPos;
			CreateDad();
			mPlayController.DisableBlackCoverUnderUI(this, "ReturnDisBlackCover");
		} 
		else 
		{
			mCharController.mPlayerStartTile = mAriMomStartPos;
			mCharController.mCurrentPlayerTile = mAriMomStartPos;

			// The camera first follows the first text object rather than the player, because the
			// player stays hidden until ListenerAni reveals it.
			mCameraTracker.ChangeTarget(mText_List[0], 150f, this, string.Empty);
			mText_List [0].SetActive (true);

			mPlayController.DisableBlackCoverUnderUI(this, "BlakCouver");
		}
	}

	/// <summary>
	/// A single dispatcher for every callback tag. Each branch starts the next timed or
	/// asynchronous step and names the tag that continues the chain.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "BlakCouver") 
		{
			// The text sequence and the mother's spawn begin together. TextChange keeps running on
			// its own timer until it fires the "FadeIn" fade.
			Invoke("TextChange", 2.5f);
			CreateMom();
		}
		else if (_tag == "FadeIn") 
		{
			mCameraTracker.ChangeTarget(mAriMom, 150f, null, null);
			mPlayController.DisableBlackCoverUnderUI(this, "FadeOut");
		} 
		else if (_tag == "FadeOut") 
		{
			mMomAni.MoveAndShowDirection(new Vector2(6, 10), "front", null ,string.Empty);
			// After a 0.5 s delay, ListenerAni runs with ListenerIndex at 0 and brings the player
			// in.
			Invoke("ListenerAni", 0.5f);
		} 
		else if (_tag == "Start_Ani_1") 
		{
			List<ConversationData> conversationList_1_1 = new List<ConversationData>();
			conversationList_1_1.Add(ConversationData.CreateData(LO.String("text_9_1_1"), "mammy_basic"));
			conversationList_1_1.Add(ConversationData.CreateData(LO.String("text_9_1_2"), "mammy_basic"));

			mPlayController.ShowCharacterUserMessagePopup (conversationList_1_1, this, "Start_Ani_2");
		}
		else if (_tag == "Start_Ani_2") 
		{
			// "Start_Ani_2" is reached twice, after conversation 1_1 and after 1_2. ListenerAni
			// tells the two apart by ListenerIndex: at 1 it goes on to "Start_Ani_3", and at 2 to
			// "Start_Ani_4".
			mCharController.SetCharAnimStateCompulsionDirection ("nod", "UP");
			Invoke("ListenerAni", 0.4f);
		}
		else if (_tag == "Start_Ani_3") 
		{
			List<ConversationData> conversationList_1_2 = new List<ConversationData>();
			conversationList_1_2.Add(ConversationData.CreateData(LO.String("text_9_1_3"), "mammy_basic"));
			conversationList_1_2.Add(ConversationData.CreateData(LO.String("text_9_1_4"), "mammy_basic"));
			conversationList_1_2.Add(ConversationData.CreateData(LO.String("text_9_1_5"), "mammy_basic"));
			conversationList_1_2.Add(ConversationData.CreateData(LO.String("text_9_1_6"), "mammy_basic"));
			
			mPlayController.ShowCharacterUserMessagePopup (conversationList_1_2, this, "Start_Ani_2");
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "UP");

		}
		else if (_tag == "Start_Ani_4") 
		{

			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_1_7"), "mammy_basic", this, "Start_Ani_5");

		}
		else if (_tag == "Start_Ani_5") 
		{
			// Player control is switched off before the father walks in; the dialogue up to the
			// map load then runs without player input.
			mCharController.mIsEnable = false;
			mMomAni.SetCharAnimState("left_idle");
			mCharController.SetCharAnimStateCompulsionDirection("idle", "LEFT");
			CreateDad();
		}
		else if (_tag == "Start_Ani_6") 
		{
			List<ConversationData> conversationList_1_3 = new List<ConversationData>();
			conversationList_1_3.Add(ConversationData.CreateData(LO.String("text_9_1_8"), "mammy_basic"));
			conversationList_1_3.Add(ConversationData.CreateData(LO.String("text_9_1_9"), "mammy_basic"));
			conversationList_1_3.Add(ConversationData.CreateData(LO.String("text_9_1_10"), "dad_basic"));
			conversationList_1_3.Add(ConversationData.CreateData(LO.String("text_9_1_11"), "mammy_basic"));
			mPlayController.ShowCharacterUserMessagePopup (conversationList_1_3, this, "Start_Ani_6_1");
		}
		else if (_tag == "Start_Ani_6_1") 
		{
			mCharController.SetCharAnimStateCompulsionDirection("nod", "LEFT");
			Invoke("ListenerAni", 0.4f);
		}
		else if (_tag == "Start_Ani_7") 
		{
			List<ConversationData> conversationList_1_4 = new List<ConversationData>();
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_12"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_13"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_14"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_10"), "dad_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_15"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_16"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_17"), "dad_spooky"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_18"), "mammy_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_19"), "mammy_longface"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_20"), "dad_angry"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_21"), "mammy_unrest"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_22"), "dad_angry"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_23"), "dad_angry"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_9_1_24"), "dad_basic"));
			conversationList_1_4.Add(ConversationData.CreateData(LO.String("text_8_1_1"), "ari_upset"));
			mPlayController.ShowCharacterUserMessagePopup (conversationList_1_4, this, "Start_Ani_8");
		}
		else if (_tag == "Start_Ani_8") 
		{
			mPlayController.EnableBlackCoverUnderUI(this, "NextStage");
		}
		else if (_tag == "NextStage") 
		{
			// The player object is handed to the tile controller and hidden before the load. The
			// dictionary gives the target map name, facing and tile position, here (13, 20), for
			// CurrentLoadMap to read.
			mTileController.mPlayerObject = mPlayController.mPlayerObject;

			mPlayController.mPlayerObject.SetActive(false);

			Dictionary<string, string> tempDic = new Dictionary<string, string>();
			tempDic["NAME"] = "TileMap_8_4_generated";
			tempDic["UserCurrentMapDirection"] = "UP";
			tempDic ["UserCurrentMapPosX"] = "13";
			tempDic ["UserCurrentMapPosY"] = "20";
			mPlayController.mCurrentPlayerInfoDic = tempDic;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap ();
		}
		else if (_tag == "ReturnDisBlackCover") 
		{
			mCharController.mIsEnable = false;

			// This move has no callback, so the popup below opens at once while Ari is still
			// walking to (9, 8).
			mCharAni.MoveAndShowDirection(new Vector2(9,8), "LEFT", null, string.Empty);

			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_2_1"), "ari_upset", this, "ReturnAni_1");
		}
		else if (_tag == "ReturnAni_1") 
		{
			mPlayController.EnableBlackCoverUnderUI(this, "ReturnAni_2");
		}
		else if (_tag == "ReturnAni_2") 
		{
			// The "trip" animation is set while the screen is covered, so it is already playing
			// when the cover fades away.
			mCharController.SetCharAnimStateCompulsionDirection("trip", "LEFT");
			mPlayController.DisableBlackCoverUnderUI(this, "ReturnAni_3");
		}
		else if (_tag == "ReturnAni_3") 
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_2_2"), "ari_upset", this, "ReturnAni_4");
		}
		else if (_tag == "ReturnAni_4") 
		{
			mDadAni.MoveAndShowDirection(new Vector2(8,8), "right", this, "ReturnAni_5");
		}
		else if (_tag == "ReturnAni_5") 
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_2_4"), "dad_angry", this, "ReturnAni_6");
		}
		else if (_tag == "ReturnAni_6") 
		{
			mPlayController.EnableBlackCoverUnderUI(this, "ReturnAni_7");
		}
		else if (_tag == "ReturnAni_7") 
		{
			mTileController.mPlayerObject = mPlayController.mPlayerObject;

			mPlayController.mPlayerObject.SetActive(false);

			Dictionary<string, string> tempDic = new Dictionary<string, string>();
			// The return branch ends by loading TileMap_8_2_generated, with the player facing up
			// at tile (6, 7).
			tempDic["NAME"] = "TileMap_8_2_generated";
			tempDic["UserCurrentMapDirection"] = "UP";
			tempDic ["UserCurrentMapPosX"] = "6";
			tempDic ["UserCurrentMapPosY"] = "7";
			
			mPlayController.mPlayerObject.SetActive(false);
			mPlayController.mCurrentPlayerInfoDic = tempDic;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap ();
		}


	}


	/// <summary>
	/// Called every 2.5 s through Invoke. It hides the current text and shows the next one. For
	/// example, at index 0 it hides entry 0, shows entry 1, sets the index to 1 and shakes the
	/// screen. Once index 4 has been hidden, it resets the index and starts the "FadeIn" fade
	/// instead of scheduling itself again.
	/// </summary>
	void TextChange () 
	{
		mText_List [ListenerIndex].SetActive (false);

		if (ListenerIndex < 4) 
		{
			mText_List [ListenerIndex + 1].SetActive (true);
			Invoke("TextChange", 2.5f);

			ListenerIndex++;

			if(ListenerIndex == 1)
			{
				mPlayController.ShakeScreen(false);
			}

		}
		else 
		{
			ListenerIndex = 0;
			mPlayController.EnableBlackCoverUnderUI(this, "FadeIn");
		}
	}

	/// <summary>
	/// Runs after a short Invoke delay. The branch taken depends on ListenerIndex: 0 reveals the
	/// player and walks it to (6, 11), 1 goes to "Start_Ani_3", 2 to "Start_Ani_4" and 3 to
	/// "Start_Ani_7". The counter is increased after the branch, so the next call takes the
	/// following step.
	/// </summary>
	void ListenerAni()
	{
		if (ListenerIndex == 0) 
		{
			mPlayController.mPlayerObject.SetActive(true);
			mCharAni.MoveAndShowDirection(new Vector2(6,11), "UP", this, "Start_Ani_1");
		}
		else if (ListenerIndex == 1) 
		{
			Listener("Start_Ani_3", null);
		}
		else if (ListenerIndex == 2) 
		{
			Listener("Start_Ani_4", null);
		}
		else if (ListenerIndex == 3) 
		{
			Listener("Start_Ani_7", null);
		}

		ListenerIndex++;
	}

/// <summary>
/// Spawns the mother prefab under the map container at mAriMomStartPos. The player is moved to the
/// same spot and hidden, so it appears there when ListenerAni activates it.
/// </summary>
public void CreateMom()
	{
		mAriMom = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("AriMomBase");
		mAriMom.transform.parent = mPlayController.mMapContainer.transform;

		mMomAni = mAriMom.GetComponent<csMonsterNavAni> ();
		mMomAni.mTileController = mTileController;
		mMomAni.mStartPosition = mAriMomStartPos;
		mAriMom.transform.position = mAriMomStartPos.transform.position;
		mMomAni.SetCharAnimState("right_idle");

		mPlayController.mPlayerObject.transform.position = mAriMom.transform.position;
		mPlayController.mPlayerObject.SetActive (false);
	}


/// <summary>
/// Spawns the father at mAriMomStartPos. If "Return_8_1" is empty, he walks to (5, 11) and the
/// dialogue continues at "Start_Ani_6"; otherwise he only idles facing right, ready for
/// "ReturnAni_4" to move him.
/// </summary>
public void CreateDad()
	{
		mAriDad = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("AriDadBase");
		mAriDad.transform.parent = mPlayController.mMapContainer.transform;
		
		mDadAni = mAriDad.GetComponent<csMonsterNavAni> ();
		mDadAni.mTileController = mTileController;
		mDadAni.mStartPosition = mAriMomStartPos;
		mAriDad.transform.position = mAriMomStartPos.transform.position;

		string Return_8_1 = mInfoController.GetStringData ("Return_8_1");

		if(Return_8_1 == string.Empty)
		{
			mDadAni.MoveAndShowDirection(new Vector2(5,11), "right", this, "Start_Ani_6");
		}
		else
		{
			mDadAni.SetCharAnimState("right_idle");
		}

	}


}
