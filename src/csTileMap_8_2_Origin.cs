/*
 * Plays a scripted cutscene as a chain of callbacks. StartCustom hides the player and keypad,
 * spawns the dad and doctor, and lifts the black cover with the tag OriginEnding_1. Each popup,
 * move or fade then gets this object and the next tag, and Listener runs that step when the tag
 * comes back, up to OriginEnding_20. The character objects and their csMonsterNavAni components
 * are shared state: the Create methods fill them before any tag that uses them. The mom is spawned
 * and the dad removed under a black cover halfway through. The last step restores the scene,
 * stores "Return_8_2_Controller" = "Y" and hands control to mTile_8_2_Controller.CustomStart.
 */
using System.Collections.Generic;

using System;
using UnityEngine;


// 8_2 맵에 최초 진입시 엔딩 연출을 위한 클래스 입니다 
public class csTileMap_8_2_Origin : csEventTileMapBase 
{
	/// <summary>
	/// Given to each spawned character's csMonsterNavAni, so their scripted moves run on this map's
	/// tiles.
	/// </summary>
	public csTileController mTileController ; 	
	
	/// <summary>
	/// Scene markers: each spawned character is placed at its marker's position and keeps the
	/// marker as its mStartPosition.
	/// </summary>
	public GameObject mStart_Doctor ;
	public GameObject mStart_Dad ; 
	/// <summary>
	/// The camera follows this object for the scene, in place of the player.
	/// </summary>
	public GameObject mCameraTarget ;
	public GameObject mStart_Mom ;
	/// <summary>
	/// Hidden while the mom scene runs at OriginEnding_16 and shown again at OriginEnding_20.
	/// </summary>
	public GameObject mAriBed ; 
	
	/// <summary>
	/// Deactivated as soon as the scene starts.
	/// </summary>
	public GameObject mPrologueText ; 
	/// <summary>
	/// Its CustomStart is called in the last step, so the normal flow of this map takes over after
	/// the cutscene.
	/// </summary>
	public csTileMap_8_2_Controller mTile_8_2_Controller ;
	

	/// <summary>
	/// Found by name in StartCustom, so the scene needs an object named BackgroundBlack with a
	/// SpriteRenderer; its sortingOrder is raised at OriginEnding_16 and reset at OriginEnding_20.
	/// </summary>
	private GameObject mBackGround ; 
	
	

	//의사 선생님 관련 
	private GameObject mAriDoctor ;
	/// <summary>
	/// Set in CreateDoctor and used from OriginEnding_2 on, so CreateDoctor must run before the
	/// cover is lifted.
	/// </summary>
	private csMonsterNavAni mDoctorAni ;
	
	
	// 아빠 관련
	private GameObject mAriDad ;
	/// <summary>
	/// Set in CreateDad; used up to OriginEnding_14, before the dad object is destroyed.
	/// </summary>
	private csMonsterNavAni mDadAni ; 

	
	// 엄마 관련 
	private GameObject mAriMom ;
	/// <summary>
	/// Stays null until OriginEnding_16 calls CreateMom; only tags 16 and 19 use it.
	/// </summary>
	private csMonsterNavAni mMomAni ;
	
	/// <summary>
	/// Cached from the player camera so the camera can be pointed at mCameraTarget.
	/// </summary>
	private csCameraTracking mCameraTracker ; 
	
	
	/// <summary>
	/// Entry point of the cutscene. The keypad is disabled and hidden so the player cannot act
	/// during the scene, and the player object is deactivated so only the spawned characters are
	/// seen.
	/// </summary>
	public void StartCustom()
	{
		mPlayController.SettingEnableKeyPad(false) ; 
		mPlayController.HideKeyPad() ; 		
		
		mPrologueText.SetActive(false) ; 
		
		// 배경 검정색 
		mBackGround = GameObject.Find("BackgroundBlack") ; 		

		// 카메라 설정 
		mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>() ; 
		mCameraTracker.ChangeTarget(mCameraTarget , 150 ) ; 		
		
		// 주인공 ari 제거 
		mPlayController.mPlayerObject.SetActive(false) ;
		
		// 캐릭터 생성 
		CreateDad() ;
		// Both characters exist before the cover lifts, because the first callback tags already
		// use their animators.
		CreateDoctor() ;		

		// The Listener chain starts only when the fade-out of the cover reports back with
		// OriginEnding_1.
		mPlayController.DisableBlackCoverUnderUI(this , "OriginEnding_1") ; 
 	}
	
	
	
	/// <summary>
	/// Each branch starts one popup, move or fade and passes a next tag, so the steps run in order
	/// only as callbacks come back. A tag that matches no branch, including the empty default, does
	/// nothing.
	/// </summary>
	public override void Listener(string _tag = "" , Dictionary<string,string> _info = null)
	{	
		if(_tag == "OriginEnding_1")
		{
			// A one-line popup with the face key dad_basic; closing it sends OriginEnding_2.
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_3_1") , "dad_basic" , this , "OriginEnding_2") ;			
		}
		else if(_tag == "OriginEnding_2")
		{
			// The doctor's pose is set before his line, so it shows while the popup is open.
			mDoctorAni.SetCharAnimState("chair_support") ;
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_3_2") , "doctor_seriously1" , this , "OriginEnding_3") ;
			
		}
		else if(_tag == "OriginEnding_3") 
		{
			// The dad turns his back before the two lines that follow.
			mDadAni.SetCharAnimState("back_idle") ;				
			
			
			// A multi-line conversation: lines show in list order, and the callback tag fires
			// once, after the last line.
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_3") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_4") ,  "dad_basic" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_4") ;
		}
		else if(_tag == "OriginEnding_4") 
		{			
			mDoctorAni.SetCharAnimState("chair_default") ;		

			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_5") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_6") ,  "doctor_seriously1" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_5") ;
		}		
		
		else if(_tag == "OriginEnding_5") 
		{
			// 물음표 발생 
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion , 1 , mAriDad , 0.3f) ; 
			
			// The emotion popup gets no callback tag, so it shows alongside the conversation and
			// the chain goes on only through the conversation's tag.
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_7") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_8") ,  "dad_basic" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_6") ;
		}		
		
		
		else if(_tag == "OriginEnding_6") 
		{
			// 대사 창 

			
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			// Seventeen lines in one popup, switching face keys between doctor and dad line by
			// line; OriginEnding_7 is sent after the last one.
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_9") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_10") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_11") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_12") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_13") ,  "dad_angry" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_14") ,   "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_15") ,  "dad_spooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_16") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_17") ,  "dad_basic" )) ;	
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_18") ,  "doctor_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_19") ,  "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_20") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_21") ,  "dad_smile" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_22") ,  "doctor_seriously1")) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_23") ,  "dad_smile" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_24") ,  "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_25") ,  "doctor_seriously1" )) ;
			
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_7") ;
		}
		
		else if(_tag == "OriginEnding_7") 
		{
			// 물음표 발생 
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion , 1 , mAriDad , 0.3f) ; 
			// 대사 창 
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			// Ten alternating lines, shown after another question mark over the dad.
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_26") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_27") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_28") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_29") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_30") ,  "dad_angry" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_31") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_32") ,  "dad_spooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_33") ,  "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_34") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_35") ,  "dad_smile" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_8") ;
		}
		
		else if(_tag == "OriginEnding_8") 
		{
			// The doctor's pose is changed before this six-line exchange.
			mDoctorAni.SetCharAnimState("chair_under_face") ;
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_36") ,  "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_37") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_38") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_39") , "dad_basic")) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_40") ,  "doctor_upset" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_41") ,  "doctor_seriously2" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_9") ;
		}
		
		
		else if(_tag == "OriginEnding_9") 
		{
			// 물음표 발생 
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion , 1 , mAriDad , 0.3f) ; 
			// 대사 창 
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_42") ,  "dad_angry" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_43") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_44") ,  "doctor_seriously2" )) ;
			
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_10") ;
		}
		
		
		else if(_tag == "OriginEnding_10") 
		{
			// The dad walks to (7, 6), faces right, and calls back with OriginEnding_11 only on
			// arrival.
			mDadAni.MoveAndShowDirection(new Vector2(7 , 6) , "right" , this , "OriginEnding_11") ; 
		}
		
		else if(_tag == "OriginEnding_11") 
		{
			// The kneeling pose is set after the move finishes, so it is not overridden by the
			// walk.
			mDadAni.SetCharAnimState("right_knees") ;
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_3_45") , "dad_basic" , this , "OriginEnding_12") ;
		}		
		
		else if(_tag == "OriginEnding_12") 
		{
			// 느낌표 발생 
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionExclamation , 1 , mAriDoctor , 0.3f) ; 
			// The doctor moves to (8, 6) facing left, the tile next to the dad's, and the next
			// line waits for his arrival.
			mDoctorAni.MoveAndShowDirection(new Vector2(8 , 6) , "left" , this , "OriginEnding_13") ; 
		}
		
		else if(_tag == "OriginEnding_13") 
		{
			mPlayController.ShowCharacterMessagePopup(LO.String("text_9_3_46") , "doctor_upset" , this , "OriginEnding_14") ;
		}
		
		else if(_tag == "OriginEnding_14") 
		{
			// The dad gets up from kneeling before the last dad–doctor exchange.
			mDadAni.SetCharAnimState("right_idle") ;
			
			// 대사 창 
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_47") ,  "dad_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_48") ,  "doctor_seriously2" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_49") ,  "doctor_seriously1" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_3_50") ,  "dad_smile" )) ;
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList ,  this , "OriginEnding_15") ;			
			
		}
		else if(_tag == "OriginEnding_15") 
		{
			// Fade to black; OriginEnding_16 swaps characters while the screen is covered.
			mPlayController.EnableBlackCoverUnderUI(this , "OriginEnding_16") ; 
		}
		
		else if(_tag == "OriginEnding_16") 
		{
			// 기존의 아빠 제거 
			Destroy(mAriDad) ; 
			
			
			// 새로운 엄마 생성 
			CreateMom() ;
			
			// 주인공 ari 재출현 
			mPlayController.mPlayerObject.SetActive(true);
			
			// 배경 및 주요 캐릭터 표현 정렬 순서 변경 
			SpriteRenderer tmpBgRenderer =  mBackGround.GetComponent<SpriteRenderer>() ;
			// The mom was just created by CreateMom, so her renderer exists to be read here.
			SpriteRenderer tmpAriRenderer =  mPlayController.mPlayerObject.GetComponentInChildren<SpriteRenderer>() ;			
			SpriteRenderer tmpMomRenderer =  mAriMom.GetComponentInChildren<SpriteRenderer>() ;		
			mAriBed.SetActive(false) ; 
			// A higher sortingOrder draws in front within a sorting layer. With the background at
			// 30 and the player and mom at 31, the two of them show above the black background,
			// while the doctor at 20 stays behind it.
			tmpBgRenderer.sortingOrder = 30 ;
			tmpAriRenderer.sortingOrder = 31 ; 
			tmpMomRenderer.sortingOrder = 31 ; 
			
			// Control of the player character is turned off first, so the forced idle facing right
			// stays in place; the mom's left idle makes the two face each other.
			mCharController.mIsEnable = false ; 
			mCharController.SetCharAnimStateCompulsionDirection("idle" , "RIGHT") ;
			mMomAni.SetCharAnimState("left_idle") ; 
			
			
			// 엄마 정보 및 화면 뒷 부분 띄우기 
			mPlayController.DisableBlackCoverUnderUI(this , "OriginEnding_17") ; 
		}
		
		else if(_tag == "OriginEnding_17") 
		{
			//메세지 1줄 초기화  두번씩 
			List<string> tmpConversationList = new List<string>() ; 
			// The same text is added twice, so it shows as two centre messages in a row; "3" is
			// passed through as given.
			tmpConversationList.Add(LO.String("text_6_13_1")) ;
			tmpConversationList.Add(LO.String("text_6_13_1")) ;
			mPlayController.ShowCenterMessageMulti(tmpConversationList , this , "OriginEnding_18" , "3") ;
			
		}
		
		else if(_tag == "OriginEnding_18") 
		{
			// The player character speaks once the centre messages are done.
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_3_2") , "ari_basic" , this , "OriginEnding_19") ;
		}
		else if(_tag == "OriginEnding_19") 
		{
			// Both characters are put into the hug animation.
			mCharController.mIsEnable = false ;
			mCharController.SetCharAnimStateCompulsionDirection("hug" , "RIGHT") ;
			mMomAni.SetCharAnimState("hug") ;
			// NextStage runs one second later by name, so renaming that method breaks this call.
			Invoke("NextStage" , 1) ; 
		}
		
		else if(_tag == "OriginEnding_20") 
		{
			// Mom and doctor are removed under the black cover; the dad was already destroyed at
			// OriginEnding_16.
			Destroy(mAriMom) ;
			Destroy(mAriDoctor) ;
			SpriteRenderer tmpBgRenderer =  mBackGround.GetComponent<SpriteRenderer>() ;
			SpriteRenderer tmpAriRenderer =  mPlayController.mPlayerObject.GetComponentInChildren<SpriteRenderer>() ;	
			mAriBed.SetActive(true) ; 
			
			// The background goes back to -1 behind the map and the player back to 20, undoing the
			// changes made at OriginEnding_16.
			tmpBgRenderer.sortingOrder = -1 ;
			tmpAriRenderer.sortingOrder = 20 ; 

			
			// The flag is stored before mTile_8_2_Controller.CustomStart runs, so it is already
			// set when that call begins.
			mInfoController.SetStringData("Return_8_2_Controller" , "Y") ; 
			mTile_8_2_Controller.CustomStart() ; 
			
		}
		
	}
	
	/// <summary>
	/// Fades to black and continues the chain with OriginEnding_20.
	/// </summary>
	void NextStage()
	{
		mPlayController.EnableBlackCoverUnderUI(this , "OriginEnding_20") ;
	}
	
	/// <summary>
	/// Spawns the doctor from the "AriDoctorBase" prefab under the map container and links it to
	/// this map's tiles and start marker.
	/// </summary>
	void CreateDoctor()
	{
		// 의사 선생님 생성 
		mAriDoctor =  csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("AriDoctorBase") ; 
		
		mAriDoctor.transform.parent = mPlayController.mMapContainer.transform ; 
		// 지형지물 연관 설정
		mDoctorAni = mAriDoctor.GetComponent<csMonsterNavAni>() ; 
		mDoctorAni.mTileController = mTileController ; 
		
		// 시작 위치 설정 
		mDoctorAni.mStartPosition = mStart_Doctor ; 
		
		// 위치 초기화 
		mAriDoctor.transform.position = mStart_Doctor.transform.position ; 
		
		//정렬 순서 변경 
		SpriteRenderer tmpRenderer =  mAriDoctor.GetComponentInChildren<SpriteRenderer>() ;
		// Sort order 20, the same value the player is set back to at the end.
		tmpRenderer.sortingOrder = 20 ; 
		
		// default 포즈 를 적용한다 
		mDoctorAni.mAnimator.SetTrigger("chair_default") ;  
	}
	
	/// <summary>
	/// Spawns the dad from "AriDadBase" the same way as the doctor, but sets his back-facing pose
	/// through SetCharAnimState instead of an animator trigger.
	/// </summary>
	void CreateDad()
	{
		// 아빠 생성 
		mAriDad =  csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("AriDadBase") ; 
		
		mAriDad.transform.parent = mPlayController.mMapContainer.transform ; 
		// 지형지물 연관 설정
		mDadAni = mAriDad.GetComponent<csMonsterNavAni>() ; 
		mDadAni.mTileController = mTileController ; 
		
		// 시작 위치 설정 
		mDadAni.mStartPosition = mStart_Dad ; 
		
		// 위치 초기화 
		mAriDad.transform.position = mStart_Dad.transform.position ; 		

		
		// 뒷모습 포즈
		mDadAni.SetCharAnimState("back_idle") ; 
	}
	
	/// <summary>
	/// Spawns the mom from "AriMomBase" without setting a pose; OriginEnding_16 sets left_idle
	/// right after this returns.
	/// </summary>
	void CreateMom()
	{
		// 엄마 생성 
		mAriMom =  csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("AriMomBase") ; 
		
		mAriMom.transform.parent = mPlayController.mMapContainer.transform ; 
		// 지형지물 연관 설정
		mMomAni = mAriMom.GetComponent<csMonsterNavAni>() ; 
		mMomAni.mTileController = mTileController ; 
		
		// 시작 위치 설정 
		mMomAni.mStartPosition = mStart_Mom ; 
		
		// 위치 초기화 
		mAriMom.transform.position = mStart_Mom.transform.position ; 			
	
	}
}
