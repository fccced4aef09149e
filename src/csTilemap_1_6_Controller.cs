/*
 * Sets up this map from saved flags and runs three timed sequences. CustomStart picks which head,
 * castle, key, toy and bookcase objects show and which tiles block. As the flags require, it
 * starts the intro, the head ghost messages, a 30-second timed stage and the foot monster spawn.
 * Listener advances these through tags that the play controller hands back after popups and black
 * covers. Progress lives in mInfoController string flags, where empty means not yet and "Y" means
 * done. OnDisable rolls back toy and book progress if the timed stage was left unfinished.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTilemap_1_6_Controller : csEventTileMapBase
{
	private GameObject mFootMonsterObject = null;
	public GameObject mHeadObject;
	public GameObject mDeadHeadObject;
	public GameObject mDeskBookObject;
	public GameObject mStoreKey;
	public GameObject mTrashKeyObject;
	public GameObject mUsedItemObject;
	public GameObject mStageTwoKeyObject;
	public GameObject mBrokencastleObject;
	public GameObject mCastleObject;
	public GameObject mChildObject;
	public GameObject mHeadbangingObject;

	public Animator mHeadBangAnimator;
	public csTileInfo mTile_4_6_info;
	public csTileInfo mTile_10_5_info;
	
	public GameObject SetBookCase;

	public List<csTileInfo> mToyInfo = new List<csTileInfo>();
	public List<GameObject> mToyObj = new List<GameObject>();
	
	public override void CustomStart()
	{
		string tTilemap_1_6 = mInfoController.GetStringData("Tilemap_1_6");
		if (tTilemap_1_6 == string.Empty) {
			mInfoController.SetStringData("Tilemap_1_6", "Y");
		}
		
		
		
		string tSTAGEONESTART = mInfoController.GetStringData("STAGEONESTART");
		string tUSEDITEMPENGUINCOOKIE = mInfoController.GetStringData("USEDITEMPENGUINCOOKIE");
		string tSTARTANI_1_6 = mInfoController.GetStringData("STARTANI_1_6");
		string tGETCLEANKEY = mInfoController.GetStringData("GETCLEANKEY");
		string tSTAGE_ONE_COMPLETION_DOOR_LOCK = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
		string tCASTLE_BROKEN = mInfoController.GetStringData("CASTLE_BROKEN");
		string tMap_1_6_SetGameEnd = mInfoController.GetStringData("Map_1_6_SetGameEnd");
		
		string tFootMonster = mInfoController.GetStringData("AllMapFootMonster");
		string tGET_StoreKey = mInfoController.GetStringData("GET_StoreKey");

		csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");
		// Tile 10_5 blocks from the castle breaking until the store key is taken.
		if ((tGET_StoreKey == string.Empty) && (tCASTLE_BROKEN == "Y") ){
			mTile_10_5_info.mEnableMove = false;
		}

		if (tSTAGEONESTART == string.Empty) {
			mHeadObject.SetActive(false);
			
		} else if (tSTAGEONESTART == "Y") {
			
			// Until the penguin cookie is used, the head ghost whispers and its message sequence
			// starts 5 seconds in.
			if(tUSEDITEMPENGUINCOOKIE == string.Empty) {
				AudioController.Play ("sound_1_37_artist_ghost_whispers");
				mHeadObject.SetActive(true);
				Invoke ("HeadGoustMSG", 5);
			} else if(tUSEDITEMPENGUINCOOKIE == "Y") {
				mHeadObject.SetActive(false);
			}
			
		} 
		
		// After the stage-one door lock, the timed stage runs unless Map_1_6_SetGameEnd is already
		// "Y".
		if (tSTAGE_ONE_COMPLETION_DOOR_LOCK == "Y") {
			mDeadHeadObject.SetActive (true);
			if (tMap_1_6_SetGameEnd == string.Empty) {

				// Timeline: a 30-second timer shows, StageTwoAniStart fires at 25 seconds and
				// StageTwoAniing fires 5 seconds later, at 30. That path ends in the character's
				// death unless SetGameEnd cancels it first.
				mPlayController.ShowTimerUI(30, this, string.Empty);
				mHeadbangingObject.SetActive(true);
				AudioController.Play("sound_2_16_laugh");
				Invoke("StageTwoAniStart", 25);
				
				string GETTOY_1 = mInfoController.GetStringData("GETTOY_1");
				string GETTOY_2 = mInfoController.GetStringData("GETTOY_2");
				string GETTOY_3 = mInfoController.GetStringData("GETTOY_3");
				string GETBOOK_1_6 = mInfoController.GetStringData("GETBOOK_1_6");
				// Any toy or book picked up in an unfinished attempt is forgotten, so each attempt
				// starts with all three toys and the book unclaimed.
				if (GETTOY_1 == "Y" || GETTOY_2 == "Y" || GETTOY_3 == "Y" || GETBOOK_1_6 == "Y") {
					GETTOY_1 = string.Empty;
					GETTOY_2 = string.Empty;
					GETTOY_3 = string.Empty;
					GETBOOK_1_6 = string.Empty;
					mInfoController.SetStringData("GETTOY_1", string.Empty);
					mInfoController.SetStringData("GETTOY_2", string.Empty);
					mInfoController.SetStringData("GETTOY_3", string.Empty);
					mInfoController.SetStringData ("GETBOOK_1_6", string.Empty);
				}
				// Indexes mToyInfo by mToyObj's count, so mToyInfo needs at least as many entries.
				// The toys show again, block their tiles and carry their events.
				for(int tCount = 0; tCount < mToyObj.Count; tCount++) {
					mToyObj[tCount].SetActive(true);
					mToyInfo[tCount].mEnableMove = false;
					mToyInfo[tCount].mHaveEvent = true;
				}
			} else if (tMap_1_6_SetGameEnd == "Y") {
				SetBookCase.SetActive(true);
		      	for(int tCount = 0; tCount < mToyObj.Count; tCount++)
				{
					mToyObj[tCount].SetActive(false);
					mToyInfo[tCount].mEnableMove = true;
					mToyInfo[tCount].mHaveEvent = false;
				}
				mDeskBookObject.SetActive(false);
				
			}
			
		}
		
		if (tUSEDITEMPENGUINCOOKIE == string.Empty) {
			mTrashKeyObject.SetActive(false);
			mUsedItemObject.SetActive(false);
		} else if (tUSEDITEMPENGUINCOOKIE == "Y") {
			// Once the cookie is used, the trash key sits on tile 4_6 and blocks it until
			// GETCLEANKEY is set.
			if(tGETCLEANKEY == "Y") {
				mTile_4_6_info.mEnableMove = true;
				mTrashKeyObject.SetActive(false);
			} else {
				mTile_4_6_info.mEnableMove = false;
				mTrashKeyObject.SetActive(true);
			}
			mUsedItemObject.SetActive(true);
		}
		
		if (tCASTLE_BROKEN == string.Empty) {
			mStageTwoKeyObject.SetActive(false);
		} else if (tCASTLE_BROKEN == "Y") {
			// The stage-two key shows with the broken castle until the store key is taken.
			if(tGET_StoreKey == string.Empty) {
				mStageTwoKeyObject.SetActive(true);
			} else {
				mStageTwoKeyObject.SetActive(false);
			}
			mCastleObject.SetActive(false);
			mBrokencastleObject.SetActive(true);
		}
		// The intro runs once: keypad hidden, child shown, then childAni after 0.8 seconds.
		// STARTANI_1_6 is only set at the end of the chain, in BlackCoverOff.
		if (tSTARTANI_1_6 == string.Empty) {
			mPlayController.HideKeyPad();
			mChildObject.SetActive(true);
			Invoke("childAni", 0.8f);
		}
		
		// No music change here: CreateMonsterFoot replaces the floor music started above one
		// second in.
		if (tFootMonster == "Y") {
			string FootMonsterDie = mInfoController.GetStringData ("FootMonsterDie");
			if (FootMonsterDie == string.Empty) {
				Invoke ("CreateMonsterFoot", 1f);
			}
		}
		
	}	
	
	/// <summary>
	/// Checks the flag every frame and stops the whisper sound once HeadGhoustDead is "Y".
	/// </summary>
	public override void CustomUpdate()
	{
		string HeadGhoustDead = mInfoController.GetStringData("HeadGhoustDead");
		if (HeadGhoustDead == "Y")
		{
			if (AudioController.IsPlaying("sound_1_37_artist_ghost_whispers"))
				AudioController.Stop("sound_1_37_artist_ghost_whispers");
		}
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		
		// The head ghost kills the character only after stage one starts and while HeadGhoustDie
		// isn't "Y"; its animator gets the stop trigger first.
		if (_tag == "CHARATERDIE") {
			string tSTAGEONESTART = mInfoController.GetStringData ("STAGEONESTART");	
			string HeadGhoustDie = mInfoController.GetStringData ("HeadGhoustDie");
			if (tSTAGEONESTART == "Y" && HeadGhoustDie != "Y") {
				Animator headAnimator = mHeadObject.GetComponent<Animator> ();
				headAnimator.SetTrigger ("stop");
				
				mCharController.CharacterDie ();
			}
		} else if (_tag == "SetGameEnd") {
			// Winning cancels the pending headbanging steps and the timer only if one is still
			// scheduled; the timer is stopped again further down in every case.
			if (IsInvoking ("StageTwoAniing") || IsInvoking ("StageTwoAniStart")) {
				CancelInvoke ("StageTwoAniStart");
				CancelInvoke ("StageTwoAniing");
				mPlayController.StopTimerUI ();
			}
			AudioController.Play ("sound_1_35_wood_toy_ca_2");
			mHeadbangingObject.SetActive (false);
			// Marks the stage won and the castle broken, so on later visits CustomStart shows the
			// broken castle, the key and the bookcase.
			mInfoController.SetStringData ("Map_1_6_SetGameEnd", "Y");
			mInfoController.SetStringData ("CASTLE_BROKEN", "Y");
			mStageTwoKeyObject.SetActive (true);
			mCastleObject.SetActive (false);
			mBrokencastleObject.SetActive (true);
			mTile_10_5_info.mEnableMove = false;
			mPlayController.StopTimerUI ();
			SetBookCase.SetActive (true);
		} else if (_tag == "CharDie") {
			// Sends the headbanging object towards the player and kills the character half a
			// second later.
			csEvent_Object_Move tHeadbangingObject = mHeadbangingObject.GetComponent<csEvent_Object_Move> ();
			tHeadbangingObject.mTarget_Char = mPlayController.mPlayerObject;
			tHeadbangingObject.mStart_Ani = true;
			Invoke ("HeadBangCharDie", 0.5f);

		} else if (_tag == "BlackCover") {
			mChildObject.SetActive (false);
			mPlayController.DisableBlackCoverUnderUI (this, "BlackCoverOff");
		} else if (_tag == "BlackCoverOff") {
			mPlayController.ShowEmotionPopup (csCharacterEmotionController.EmotionType.EmotionQuestion,1f, mPlayController.mPlayerObject);
			mPlayController.ShowMessagePopup (LO.String("text_1_6_8"), null, string.Empty);
			mInfoController.SetStringData ("STARTANI", "Y");
			mInfoController.SetStringData ("STARTANI_1_6", "Y");
		} else if (_tag == "Cancel") {
			CancelInvoke("HeadGoustMSG");
		}
	}
	private void HeadBangCharDie()
	{
		mCharController.CharacterDie ();
	}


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

	/// <summary>
	/// Second intro step: turns the child to its left idle pose, shows an exclamation over it and
	/// queues ChaildAni_1 0.8 seconds later.
	/// </summary>
	public void childAni() {
		mPlayController.HideKeyPad ();
		Animator child = mChildObject.GetComponent<Animator> ();
		child.SetTrigger ("left_idle");
		mPlayController.ShowEmotionPopup (csCharacterEmotionController.EmotionType.EmotionExclamation, 1f, mChildObject, 0.4f);
		Invoke ("ChaildAni_1", 0.8f);

	}
	private void ChaildAni_1() {
		mPlayController.EnableBlackCoverUnderUI (this, "BlackCover");
	}
	
	/// <summary>
	/// Starts the headbanging animation when the object exists and queues the death message 5
	/// seconds later.
	/// </summary>
	private void StageTwoAniStart()
	{
		if (mHeadbangingObject != null) {
			mHeadBangAnimator.SetTrigger("headbanging");
			Invoke("StageTwoAniing", 5);
		}
	}
	
	/// <summary>
	/// The popup's callback tag CharDie leads to HeadBangCharDie.
	/// </summary>
	private void StageTwoAniing()
	{
		mPlayController.ShowCenterMessageSingle(LO.String("text_1_6_22"), this, "CharDie");
	}
	
	/// <summary>
	/// Shows one of four messages chosen by the number of "Y" characters in HEADGOUSTMSG, then
	/// appends a "Y". Example: an empty value shows text_1_6_17 and saves "Y". "YYY" shows
	/// text_1_6_20, isn't rescheduled because its length is 3, and saves "YYYY"; later calls show
	/// nothing. The count is saved, so the sequence carries over between visits.
	/// </summary>
	private void HeadGoustMSG()
	{

		string tHeadGoustMSG = mInfoController.GetStringData("HEADGOUSTMSG");
		if (tHeadGoustMSG == string.Empty) {
			mPlayController.ShowCenterMessageSingle (LO.String("text_1_6_17"), null, string.Empty, string.Empty);
		} else if (tHeadGoustMSG == "Y") {
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_6_18"), null, string.Empty, string.Empty);
		} else if (tHeadGoustMSG == "YY") {
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_6_19"), null, string.Empty, string.Empty);
		} else if (tHeadGoustMSG == "YYY") {
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_6_20"), null, string.Empty, string.Empty);
			mInfoController.SetStringData ("TTTTT", "TTTTT");
		} 

		// Reschedules itself every 5 seconds while fewer than three messages have shown and the
		// head ghost is alive.
		if (tHeadGoustMSG.Length < 3) {
			string HeadGhoustDie = mInfoController.GetStringData ("HeadGhoustDie");
			if (HeadGhoustDie != "Y") {
				Invoke ("HeadGoustMSG", 5);
			} else {
				CancelInvoke ("HeadGoustMSG");
			}
		}
		
		tHeadGoustMSG += "Y";
		mInfoController.SetStringData("HEADGOUSTMSG", tHeadGoustMSG);
	}
	/// <summary>
	/// Leaving before the timed stage is won undoes its pickups. For toys 1 to 3, a toy taken but
	/// not used is removed from the inventory, and a used toy's flag is cleared. The combined toy
	/// flags reset, and the book is handled the same way.
	/// </summary>
	void OnDisable()
	{
		string tMap_1_6_SetGameEnd = mInfoController.GetStringData("Map_1_6_SetGameEnd");
		if (tMap_1_6_SetGameEnd != "Y") {
			// tCount runs from 1 to 3, matching the toy item and flag suffixes.
			for (int tCount = 1; tCount < 4; tCount++) {
				string tUsedKeyCheck_item_1_6_toy = mInfoController.GetStringData ("UsedKeyCheck_item_1_6_toy_" + tCount);
				if (tUsedKeyCheck_item_1_6_toy == string.Empty) { 
					string tGETTOY = mInfoController.GetStringData ("GETTOY_" + tCount);
					if (tGETTOY == "Y") { 
						mInfoController.SubItemCount ("item_1_6_toy_" + tCount, "1");
					}
				} else if (tUsedKeyCheck_item_1_6_toy == "Y") { 
					mInfoController.SetStringData ("UsedKeyCheck_item_1_6_toy_" + tCount, string.Empty);
					
				}
				// Cleared on every iteration, with the same result as clearing once.
				mInfoController.SetStringData ("USEDITEMTOYS", string.Empty);
				mInfoController.SetStringData ("Get_ToyAll", string.Empty);
			}
			string tUSEDITEMBOOKCASE = mInfoController.GetStringData ("USEDITEMBOOKCASE");
			if (tUSEDITEMBOOKCASE == string.Empty) {
				string tGETBOOK_1_6 = mInfoController.GetStringData ("GETBOOK_1_6");
				if (tGETBOOK_1_6 == "Y") { 
					mInfoController.SubItemCount ("item_1_6_childrens_book", "1");
				}
			} else if (tUSEDITEMBOOKCASE == "Y") { 
				mInfoController.SetStringData ("USEDITEMBOOKCASE", string.Empty);
				
			}
			
		}
	}
}
