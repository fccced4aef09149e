/*
 * Runs a scripted cutscene on this tile map as a chain of string tags. CustomStart picks a branch
 * from two stored flags, and each Listener branch starts a popup, a move, a black-cover call or a
 * timed Invoke, handing it the tag of the next step. When OriginalEnding_Start is set and
 * Return_8_2_Controller is empty, the scene goes to mOriginComponent instead. Otherwise the
 * wake-up scene with the doctor and aunt plays. It then either shows the end text and loads scene
 * 0, or, when Return_8_2_Controller is set, continues into the Return_Ani steps that load
 * TileMap_8_3_generated.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the cutscene's progress only in the tag being handled and in Ani_Index. The spawned doctor
/// and aunt and their navigators are held in fields so that later steps can move them.
/// </summary>
public class csTileMap_8_2_Controller : csEventTileMapBase
{
	public GameObject mText_1;
	public GameObject mEndText;
	public GameObject mWakeUpObject;
	public GameObject mStart_Doctor;
	public GameObject mStart_Aunt;
	/// <summary>
	/// Its mEnableMove is cleared in Start_Ani_15, and mTile_7_5_info gets the same in
	/// Return_Ani_2.
	/// </summary>
	public csTileInfo mTile_7_6_info;
	public csTileInfo mTile_7_5_info;
	/// <summary>
	/// Shown in place of mAriDoctor, with the player hidden, during Return_Ani_4 and swapped back
	/// in Return_Ani_5.
	/// </summary>
	public GameObject mAriDoctor_Candy;
	public GameObject mCameraTarget;
	/// <summary>
	/// Receives this controller's play, character, info and tile controllers before its StartCustom
	/// runs, when CustomStart hands the scene to it.
	/// </summary>
	public csTileMap_8_2_Origin mOriginComponent;
	public GameObject mAriStartPos;
	/// <summary>
	/// Counts AniListener calls. It starts at 0 and only grows, so each timed step's target depends
	/// on how many timed steps came before it.
	/// </summary>
	int Ani_Index;
	/// <summary>
	/// Created by CreateDoctor in Start_Ani_3, and every later step that uses the doctor or its
	/// navigator needs that to have run.
	/// </summary>
	GameObject mAriDoctor;
	csMonsterNavAni mDoctorNav;
	GameObject mAriAunt;
	csMonsterNavAni mAuntNav;
	/// <summary>
	/// Assigned in CustomStart's return branch or in the BadEndingStart branch, and reused by
	/// Start_Ani_1 and the BlackCover step.
	/// </summary>
	csCameraTracking mCameraTracker;
	/// <summary>
	/// The player's navigator for scripted walks, fetched from the player object at the same point
	/// as mCameraTracker.
	/// </summary>
	csCharacterNav Char_nav;

	/// <summary>
	/// Disables and hides the keypad before branching. An empty OriginalEnding_Start uncovers the
	/// screen with the BadEndingStart tag. Otherwise an empty Return_8_2_Controller delegates to
	/// mOriginComponent, and a set one prepares the return scene here.
	/// </summary>
	public override void CustomStart ()
	{
		string _originalEndingStart = mInfoController.GetStringData ("OriginalEnding_Start");
		mPlayController.SettingEnableKeyPad (false);
		mPlayController.HideKeyPad ();
		if (_originalEndingStart == string.Empty) {
			mPlayController.DisableBlackCoverUnderUI (this, "BadEndingStart");

		} else {
			string _returnState = mInfoController.GetStringData ("Return_8_2_Controller");
			if (_returnState == string.Empty) {
				csBGMManager.GetInstance ().CompusionStopBGM ();
 

				// Injects the controllers that the origin component needs, and StartCustom is
				// called only after all four are set.
				mOriginComponent.mPlayController = mPlayController;
				mOriginComponent.mCharController = mCharController;
				mOriginComponent.mInfoController = mInfoController;
				mOriginComponent.mTileController = gameObject.GetComponent<csTileController> ();
				mOriginComponent.StartCustom ();
			} else {
				csBGMManager.GetInstance ().PlayBGM ("BGM_Renich_Rola_Z_ed");
				// Places the player on mAriStartPos and records it as both current and start tile
				// while the player object is briefly active. The player is then hidden until
				// Start_Ani_3 shows it again.
				mCharController.transform.position = mAriStartPos.transform.position;
				mPlayController.mPlayerObject.SetActive (true);
				mCharController.mIsEnable = false;
				mCharController.SetCharAnimStateCompulsionDirection ("idle", "DOWN");
				mCharController.mCurrentPlayerTile = mAriStartPos;
				mCharController.mPlayerStartTile = mAriStartPos;
				
				mPlayController.mPlayerObject.SetActive (false);
				
				mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking> ();
				// The camera first follows mText_1, at 50 here against 150 in BadEndingStart, and
				// Start_Ani_1 moves it to mCameraTarget after 1 second.
				mCameraTracker.ChangeTarget (mText_1, 50f, null, null);
				
				Char_nav = mPlayController.mPlayerObject.GetComponent<csCharacterNav> ();
				Invoke ("Start_Ani_1", 1f);
			}
		}
	}

	/// <summary>
	/// Advances the cutscene one step per tag. The first two checks stand alone and the rest form
	/// one else-if chain, so at most one chained step runs per call. Each step ends by passing a
	/// next tag to a popup, move or cover call, or by scheduling AniListener.
	/// </summary>
	public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "BadEndingStart") {
			csBGMManager.GetInstance ().PlayBGM ("BGM_Renich_Rola_Z_ed");
			mPlayController.mPlayerObject.SetActive (false);
			
			mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking> ();
			// Same camera setup as CustomStart's return branch, but with 150 as the value and a
			// 2.5 second wait before Start_Ani_1.
			mCameraTracker.ChangeTarget (mText_1, 150f, null, null);
			
			Char_nav = mPlayController.mPlayerObject.GetComponent<csCharacterNav> ();
			Invoke ("Start_Ani_1", 2.5f);
		}

		if (_tag == "EnableBlackCoverUnderUI") {
			// Covers the screen with Start_Ani_3 as the follow-up tag, so the actors are spawned
			// and the wake-up object removed behind the cover.
			mPlayController.EnableBlackCoverUnderUI (this, "Start_Ani_3");
		}

		if (_tag == "Start_Ani_1") {
			mPlayController.DisableBlackCoverUnderUI (this, "Start_Ani_2");
		} else if (_tag == "Start_Ani_2") {
			//애니메이션 intro
			Animator _Animator = mWakeUpObject.GetComponent<Animator> ();
			// Plays the wake-up animation. No next tag is passed here, and Start_Ani_3 is reached
			// only through the EnableBlackCoverUnderUI tag.
			_Animator.SetTrigger ("UP");
		} else if (_tag == "Start_Ani_3") {
			// The aunt is created now but kept inactive until Start_Ani_12 walks her in.
			CreateDoctor ();
			CreateAunt ();
			mAriAunt.SetActive (false);
			
			mPlayController.mPlayerObject.SetActive (true);
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "DOWN");
			
			// The wake-up object is destroyed at this point, so Start_Ani_2 must not run again
			// after this step.
			Destroy (mWakeUpObject);
			mPlayController.DisableBlackCoverUnderUI (this, "Start_Ani_4");
		} else if (_tag == "Start_Ani_4") {
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_4_1"), "doctor_seriously1", this, "Start_Ani_5");
		} else if (_tag == "Start_Ani_5") {
			mPlayController.ShowEmotionPopup (csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayController.mPlayerObject, 0.3f);
			
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_3"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_4"), "doctor_basic"));
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_6");
		} else if (_tag == "Start_Ani_6") {

			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("nod", "DOWN");
			
			// This step is visited three times, from Start_Ani_5, Start_Ani_7 and Start_Ani_8.
			// With Ani_Index at 0, 1 and 2, AniListener picks Start_Ani_7, Start_Ani_8 and then
			// Start_Ani_9, which ends the loop.
			Invoke ("AniListener", 0.5f);
		} else if (_tag == "Start_Ani_7") {
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_5"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_1_1"), "ari_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_6"), "doctor_basic"));
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_6");
			
			// The nod from Start_Ani_6 is reset to idle while the dialogue is open.
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "DOWN");
		} else if (_tag == "Start_Ani_8") {
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_4_7"), "doctor_basic", this, "Start_Ani_6");
			
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "DOWN");
		} else if (_tag == "Start_Ani_9") {
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_8"), "doctor_seriously1"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_9"), "doctor_basic"));
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_10");
		} else if (_tag == "Start_Ani_10") {
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "DOWN");
			// Idle is forced before shake, and AniListener with Ani_Index 3 then picks
			// Start_Ani_11.
			mCharController.SetCharAnimStateCompulsionDirection ("shake", "DOWN");
			
			Invoke ("AniListener", 0.5f);
		} else if (_tag == "Start_Ani_11") {
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_10"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_11"), "doctor_seriously2"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_1_1"), "ari_longface"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_12"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_13"), "doctor_basic"));
			
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_12");
		} else if (_tag == "Start_Ani_12") {
			csBGMManager.GetInstance ().CompusionStopBGM ();
			mAriAunt.SetActive (true);
			// The aunt appears on her start tile and walks to (6, 7) facing left, and her arrival
			// tag drives Start_Ani_13.
			mAuntNav.MoveAndShowDirection (new Vector2 (6f, 7f), "left", this, "Start_Ani_13");

		} else if (_tag == "Start_Ani_13") {
			mDoctorNav.SetCharAnimState ("right_idle");
			mPlayController.ShowEmotionPopup (csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mAriDoctor, 0.3f);
			// Ani_Index is 4 here, so this wait leads to Start_Ani_14.
			Invoke ("AniListener", 0.5f);
		} else if (_tag == "Start_Ani_14") {
			// The doctor's move alone carries the sequence on to Start_Ani_15.
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_4_14"), "doctor_seriously1", this, string.Empty);

			mDoctorNav.SetCharAnimState ("right");
			mDoctorNav.MoveAndShowDirection (new Vector2 (5f, 7f), "right", this, "Start_Ani_15");
		} else if (_tag == "Start_Ani_15") {
			mDoctorNav.SetCharAnimState ("right_idle");
			// Clears tile 7_6's mEnableMove flag before the long exchange between the doctor and
			// the aunt.
			mTile_7_6_info.mEnableMove = false;
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_15"), "doctor_seriously1"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_16"), "aunt_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_17"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_18"), "doctor_seriously1"));

			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_19"), "aunt_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_20"), "doctor_upset"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_21"), "aunt_spooky"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_22"), "aunt_spooky"));
			
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_23"), "doctor_seriously1"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_24"), "aunt_morespooky"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_25"), "aunt_morespooky"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_26"), "doctor_seriously2"));

			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_27"), "doctor_seriously1"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_28"), "aunt_basic"));

			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_16");
		} else if (_tag == "Start_Ani_16") {
			mDoctorNav.SetCharAnimState ("left_idle");
			// The doctor turns left while the aunt walks to (3, 7) facing back, and her arrival
			// starts Start_Ani_17.
			mAuntNav.MoveAndShowDirection (new Vector2 (3f, 7f), "back", this, "Start_Ani_17");
		} else if (_tag == "Start_Ani_17") {
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_4_29"), "aunt_morespooky"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_1_1"), "ari_basic"));

			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Start_Ani_18");
		} else if (_tag == "Start_Ani_18") {
			// Two threads start here. The aunt's walk to (6, 12) ends in Aunt_false, which hides
			// her. Meanwhile AniListener, after 0.7 seconds and with Ani_Index 5, starts
			// Start_Ani_19 without waiting for her to arrive.
			mAuntNav.MoveAndShowDirection (new Vector2 (6f, 12f), "front", this, "Aunt_false");
			Invoke ("AniListener", 0.7f);
		} else if (_tag == "Start_Ani_19") {
			mCharController.mIsEnable = false;
			// The player walks to (4, 7) facing right and then nods in Start_Ani_20, whose
			// AniListener call with Ani_Index 6 gives Start_Ani_21.
			Char_nav.MoveAndShowDirection (new Vector2 (4f, 7f), "RIGHT", this, "Start_Ani_20");
			
		} else if (_tag == "Start_Ani_20") {
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("nod", "RIGHT");
			
			Invoke ("AniListener", 0.8f);
		} else if (_tag == "Start_Ani_21") {
			mCharController.mIsEnable = false;
			// The player's walk to (6, 12) ends in Ari_false, the only continuation, because the
			// doctor's line passes string.Empty.
			Char_nav.MoveAndShowDirection (new Vector2 (6f, 12f), "DOWN", this, "Ari_false");
			mDoctorNav.SetCharAnimState ("front_idle");

			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_4_30"), "doctor_seriously2", this, string.Empty);
		} else if (_tag == "Aunt_false") {
			mAriAunt.SetActive (false);
		} else if (_tag == "Ari_false") {
			mPlayController.mPlayerObject.SetActive (false);
			// Return_8_2_Controller is read again here. Empty ends the scene through BlackCover,
			// while a set value covers the screen and starts the Return_Ani steps.
			string _returnState = mInfoController.GetStringData ("Return_8_2_Controller");
			if (_returnState == string.Empty) {
				// Calls Listener directly instead of passing the tag to a cover call, so the end
				// text follows at once.
				Listener ("BlackCover", null);
			} else {
				mPlayController.EnableBlackCoverUnderUI (this, "Return_Ani_1");
			}
		} else if (_tag == "BlackCover") {
			mEndText.SetActive (true);
			mCameraTracker.ChangeTarget (mEndText, 150f, null, null);
			
			// After 3 seconds SceneLoad leaves this map for scene 0.
			Invoke ("SceneLoad", 3f);
		}


		//받아타기 story
		else if (_tag == "Return_Ani_1") {
			mPlayController.mPlayerObject.SetActive (true);
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "UP");
			// Mirrors Start_Ani_3: the player is shown behind the cover, then uncovered into
			// Return_Ani_2.
			mPlayController.DisableBlackCoverUnderUI (this, "Return_Ani_2");
		} else if (_tag == "Return_Ani_2") {
			// Clears tile 7_5's mEnableMove flag before the player walks to (4, 7).
			mTile_7_5_info.mEnableMove = false;
			Char_nav.MoveAndShowDirection (new Vector2 (4f, 7f), "RIGHT", this, "Return_Ani_3");
		} else if (_tag == "Return_Ani_3") {
			mDoctorNav.SetCharAnimState ("left_idle");
			mPlayController.ShowEmotionPopup (csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mAriDoctor, 0.3f);
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_9_5_1"), "doctor_basic", this, "Return_Ani_4");
		} else if (_tag == "Return_Ani_4") {

			// The doctor and player are hidden while mAriDoctor_Candy plays its ing trigger.
			// AniListener with Ani_Index 7 restores them in Return_Ani_5 after 0.8 seconds.
			mAriDoctor_Candy.SetActive (true);
			mAriDoctor.SetActive (false);
			mPlayController.mPlayerObject.SetActive (false);
			
			Animator _Animator = mAriDoctor_Candy.GetComponent<Animator> ();
			_Animator.SetTrigger ("ing");
			
			Invoke ("AniListener", 0.8f);
		} else if (_tag == "Return_Ani_5") {
			mAriDoctor_Candy.SetActive (false);
			mAriDoctor.SetActive (true);

			mPlayController.mPlayerObject.SetActive (true);
			
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_1_1"), "ari_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_2"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_3"), "doctor_basic"));
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Return_Ani_6");
			
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "RIGHT");
		} else if (_tag == "Return_Ani_6") {
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("nod", "RIGHT");
			
			// Ani_Index 8 here picks Return_Ani_7, and the matching nod in Return_Ani_8 uses index
			// 9 to reach Return_Ani_9.
			Invoke ("AniListener", 0.5f);
		} else if (_tag == "Return_Ani_7") {

			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_4"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_8_1_1"), "ari_smile"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_5"), "doctor_basic"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_6"), "doctor_basic"));
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Return_Ani_8");
			
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("idle", "RIGHT");
		} else if (_tag == "Return_Ani_8") {
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection ("nod", "RIGHT");
			
			Invoke ("AniListener", 0.5f);
		} else if (_tag == "Return_Ani_9") {
			// The player leaves again for (6, 12), and the arrival tag drives Return_Ani_10.
			Char_nav.MoveAndShowDirection (new Vector2 (6f, 12f), "DOWN", this, "Return_Ani_10");
			mDoctorNav.SetCharAnimState ("front_idle");
		} else if (_tag == "Return_Ani_10") {
			// Unlike Start_Ani_21, the doctor's line here carries a tag, so Return_Ani_11 covers
			// the screen only after it.
			mPlayController.ShowCharacterMessagePopup (LO.String ("text_8_4_30"), "doctor_seriously2", this, "Return_Ani_11");
		} else if (_tag == "Return_Ani_11") {
			mPlayController.EnableBlackCoverUnderUI (this, "Return_Ani_12");
		} else if (_tag == "Return_Ani_12") {
			List<ConversationData> _Message = new List<ConversationData> ();
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_7"), "doctor_upset"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_8"), "doctor_upset"));
			_Message.Add (ConversationData.CreateData (LO.String ("text_9_5_9"), "doctor_upset"));
			
			mPlayController.ShowCharacterUserMessagePopup (_Message, this, "Return_Ani_13");
		} else if (_tag == "Return_Ani_13") {
			// Describes where the player lands in the next map: map name, facing UP and position
			// 13, 20, all as strings. The dictionary and the currentload mode are stored on the
			// play controller before CurrentLoadMap is called.
			Dictionary<string, string> _Dic = new Dictionary<string, string> ();
			_Dic ["NAME"] = "TileMap_8_3_generated";
			_Dic ["UserCurrentMapDirection"] = "UP";
			_Dic ["UserCurrentMapPosX"] = "13";
			_Dic ["UserCurrentMapPosY"] = "20";
			mPlayController.mCurrentPlayerInfoDic = _Dic;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap ();
		}
	}

	void SceneLoad ()
	{
		// Loads the scene at build index 0, scheduled 3 seconds after the end text appears.
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Invoked by name after 1 or 2.5 seconds. It swaps the camera from mText_1 to mCameraTarget,
	/// then enters the tag chain through the Start_Ani_1 tag of the same name.
	/// </summary>
	void Start_Ani_1 ()
	{
		mText_1.SetActive (false);
		mCameraTracker.ChangeTarget (mCameraTarget, 150f, null, null);
		Listener ("Start_Ani_1");
	}

	/// <summary>
	/// Resumes the chain after a timed wait. Ani_Index selects the tag and is then incremented, so
	/// the order of calls fixes the mapping: 0 to 6 serve the shared scene, and 7 to 9 the return
	/// scene. A value of 10 or more matches no branch and only increments.
	/// </summary>
	void AniListener ()
	{
		if (Ani_Index == 0) {
			//Start_Ani_7
			Listener ("Start_Ani_7");
		} else if (Ani_Index == 1) {
			//Start_Ani_8
			Listener ("Start_Ani_8");
		} else if (Ani_Index == 2) {
			//Start_Ani_9
			Listener ("Start_Ani_9");
		} else if (Ani_Index == 3) {
			//Start_Ani_11
			Listener ("Start_Ani_11");
		} else if (Ani_Index == 4) {
			//Start_Ani_14
			Listener ("Start_Ani_14");
		} else if (Ani_Index == 5) {
			//Start_Ani_19
			Listener ("Start_Ani_19");
		} else if (Ani_Index == 6) {
			//Start_Ani_21
			Listener ("Start_Ani_21");
		} else if (Ani_Index == 7) {
			//Return_Ani_5
			Listener ("Return_Ani_5");
		} else if (Ani_Index == 8) {
			//Return_Ani_7
			Listener ("Return_Ani_7");
		} else if (Ani_Index == 9) {
			//Return_Ani_9
			Listener ("Return_Ani_9");
		}

		// Incremented after dispatch. Every caller schedules AniListener through Invoke with a
		// delay, so the next call sees the new value.
		Ani_Index++;
	}

	/// <summary>
	/// Spawns the doctor from the AriDoctorBase prefab under the map container. Its navigator gets
	/// this object's tile controller and mStart_Doctor as start tile, and it is placed there with
	/// the back_idle trigger set.
	/// </summary>
	void CreateDoctor ()
	{
		csPlayGameController _PlayController = mPlayObject.GetComponent<csPlayGameController> ();
		GameObject _PlayerObject = _PlayController.mPlayerObject;

		mAriDoctor = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("AriDoctorBase");
		mAriDoctor.transform.parent = _PlayController.mMapContainer.transform;
		
		mDoctorNav = mAriDoctor.GetComponent<csMonsterNavAni> ();
		mDoctorNav.mTileController = gameObject.GetComponent<csTileController> ();
		mDoctorNav.mStartPosition = mStart_Doctor;
		mAriDoctor.transform.position = mStart_Doctor.transform.position;
		mDoctorNav.mAnimator.SetTrigger ("back_idle");
	}

	/// <summary>
	/// Same setup as CreateDoctor, for the aunt from AriAuntBase on mStart_Aunt, without an initial
	/// animator trigger. Start_Ani_3 deactivates her right after.
	/// </summary>
	void CreateAunt ()
	{
		csPlayGameController _PlayController = mPlayObject.GetComponent<csPlayGameController> ();
		GameObject _PlayerObject = _PlayController.mPlayerObject;
		
		mAriAunt = csGameObjectManager.GetInstance ().GetGameObjectFromPrefabString ("AriAuntBase");
		mAriAunt.transform.parent = _PlayController.mMapContainer.transform;
		
		mAuntNav = mAriAunt.GetComponent<csMonsterNavAni> ();
		mAuntNav.mTileController = gameObject.GetComponent<csTileController> ();
		mAuntNav.mStartPosition = mStart_Aunt;
		mAriAunt.transform.position = mStart_Aunt.transform.position;
	}
}
