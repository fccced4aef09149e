/*
 * Runs the 8_3 map as one of two endings, chosen by the stored string "OriginalEnding_Start". If
 * it is empty, the mom scene plays and then 8_4 is loaded. If not, a scene with the aunt and the
 * original ari plays, then a scrolling credit roll. Both paths move step by step through Listener
 * tags that are returned by popup and fade callbacks. CustomUpdate scrolls the credit and, once it
 * is done, loads scene 0.
 */
using System.Collections.Generic;
using System;
using UnityEngine;


public class csTileMap_8_3_Controller : csEventTileMapBase 
{
	/// <summary>
	/// The camera follows this object, and the question mark is placed over it; it is hidden on the
	/// original-ari path.
	/// </summary>
	public GameObject mPlayer ; 
	public GameObject mMomObject ; 
	/// <summary>
	/// The aunt and the original ari are shown only on the original-ari path, and the mom only on
	/// the other one.
	/// </summary>
	public GameObject mAuntObject ; 
	public GameObject mOriginAri ; 
	/// <summary>
	/// Scrolled upward by CustomUpdate while active; it is turned on only at Origin_Ani_4.
	/// </summary>
	public GameObject mEndingCredit ; 
	/// <summary>
	/// Shown once the credit has finished scrolling.
	/// </summary>
	public GameObject mEndingText ; 	
	
	// 배경 검정색 
	private GameObject mBackGround ;
	
	// 카메라 변수 설정 
	private csCameraTracking mCameraTracker ;
	
	/// <summary>
	/// Any non-empty value of "OriginalEnding_Start" picks the original-ari path; only the empty
	/// string picks the mom path.
	/// </summary>
	public override void CustomStart()
	{
		mPlayController.SettingEnableKeyPad(false) ; 
		mPlayController.HideKeyPad() ; 

		var originalEnding = mInfoController.GetStringData("OriginalEnding_Start") ; 
		mCameraTracker = mPlayController.mPlayerCamera.GetComponent<csCameraTracking>() ; 		

		// 아무것도 안 돌아온 상태에서 시작 
		if(originalEnding == string.Empty)
		{
			// An empty tag means this fade sends back no step, so the chain starts from the centre
			// message below instead.
			mPlayController.EnableBlackCoverUnderUI(this , string.Empty) ; 

			// 메인 BGM 을 멈춘다 
			csBGMManager.GetInstance().CompusionStopBGM();			

			// 카메라 처리 
			mCameraTracker.ChangeTarget(mPlayer , 50) ;
		
			mPlayController.mPlayerObject.SetActive(false) ; 
			// The first of two identical centre messages; Start_Ani_1 shows the second and goes
			// straight on to Start_Ani_3.
			mPlayController.ShowCenterMessageSingle(LO.String("text_6_13_1") , this , "Start_Ani_1" , "2") ; 				
		}
		
		// 원본 아리를 만난 상태인 경우 
		else
		{
			// 카메라 처리 
			mCameraTracker.ChangeTarget(mPlayer , 50) ;
		
			// Only the aunt and the original ari stay visible on this path.
			mPlayController.mPlayerObject.SetActive(false) ; 
			mMomObject.SetActive(false) ; 
			mOriginAri.SetActive(true) ;
			mAuntObject.SetActive(true) ;
			mPlayer.SetActive(false) ;
			// 아무것도 안보이는 상태에서 연출 시작 
			mPlayController.DisableBlackCoverUnderUI(this , "Origin_Ani_1") ; 
		}
	}
	
	/// <summary>
	/// Two chains share this method: Start_Ani_1, 3, 4, 5, END, BlackCover for the mom path, and
	/// Origin_Ani_1, 2, 3, 4_1, 4 for the original-ari path.
	/// </summary>
	public override void Listener(string _tag = "" , Dictionary<string,string> _info = null)
	{	
		if(_tag == "Start_Ani_1")
		{
			mPlayController.ShowCenterMessageSingle(LO.String("text_6_13_1") , this , "Start_Ani_3" , "2") ; 			
		}	

		else if(_tag == "Start_Ani_3")
		{
			// The cover is lifted with no callback, and the mom's line opens right away.
			mPlayController.DisableBlackCoverUnderUI(this , string.Empty) ; 
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_3_1") , "mammy_basic" , this , "Start_Ani_4") ;		
		}
		
		else if(_tag == "Start_Ani_4")
		{
			// 물음표 발생 
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion , 1 , mPlayer , 0.5f) ; 
			
			mPlayController.ShowCharacterMessagePopup(LO.String("text_8_3_2") , "ari_surprise" , this , "Start_Ani_5") ;		
		}	
		
		else if(_tag == "Start_Ani_5")
		{
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_3") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_1_1") ,  "ari_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_4") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_5") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_1_1") ,  "ari_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_6") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_7") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_8") ,  "ari_surprise" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_9") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_3_10") ,  "mammy_basic" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_8_1_1") ,  "ari_basic" )) ;
			
			// After this eleven-line exchange, END fades to black.
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList , this , "END") ;					
		}

		else if(_tag == "END")
		{
			mPlayController.EnableBlackCoverUnderUI(this , "BlackCover") ; 				
		}
				
		else if(_tag == "BlackCover")
		{
			// The csTileController on this same GameObject gets the player object before the map
			// load starts.
			var tileController = this.gameObject.GetComponent<csTileController>() ;
			tileController.mPlayerObject = mPlayController.mPlayerObject ; 
			// 주인공 제거 이펙트 
			mPlayController.mPlayerObject.SetActive(false) ; 

			// 8_4 로 이동한다 
			Dictionary<string,string> tmpCurrentDic = new Dictionary<string, string>() ; 		
			// Load data for 8_4 is given as strings: the map name, facing UP, and tile position
			// 13, 20. Setting mIsLoadMode to "currentload" before CurrentLoadMap tells the load to
			// use this dictionary.
			tmpCurrentDic["NAME"] = "TileMap_8_4_generated" ;
			tmpCurrentDic["UserCurrentMapDirection"] = "UP" ; 
			tmpCurrentDic["UserCurrentMapPosX"] = "13" ; 
			tmpCurrentDic["UserCurrentMapPosY"] = "20" ; 
			mPlayController.mCurrentPlayerInfoDic = tmpCurrentDic ;
			mPlayController.mIsLoadMode = "currentload" ; 
			mPlayController.CurrentLoadMap()  ;	
			
			// 질투폭발 파괴 
			mInfoController.SetStringData("BadEnding" , "N") ; 

		}
		
		else if(_tag == "Origin_Ani_1")
		{
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_1") ,  "aunt_morespooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_2") ,  "aunt_spooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_3") ,  "aunt_morespooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_4") ,  "aunt_morespooky" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_5") ,  "aunt_spooky" )) ;

			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList , this , "Origin_Ani_2") ;			
		}
		
		else if(_tag == "Origin_Ani_2")
		{
			mPlayController.EnableBlackCoverUnderUI(this , "Origin_Ani_3") ; 		
		}
		
	
		
		else if(_tag == "Origin_Ani_3")
		{
			List<ConversationData> tmpConversationList = new List<ConversationData>() ; 
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_6") ,  "i_expressionless" )) ;
			tmpConversationList.Add(ConversationData.CreateData( LO.String("text_9_4_7") ,  "ari_smile" )) ;

			// This skips Origin_Ani_4, which comes only from DisableBlackCover after the music and
			// background change below.
			mPlayController.ShowCharacterUserMessagePopup(tmpConversationList , this , "Origin_Ani_4_1") ;			
		}
		
		else if(_tag == "Origin_Ani_4")
		{
			// Turning the credit on starts the scroll in CustomUpdate.
			mEndingCredit.SetActive(true) ; 
		}
		
		else if(_tag == "Origin_Ani_4_1")
		{			
			csBGMManager.GetInstance().PlayBGM("BGM_6_Notes_Ravens_ed2") ; 
			mBackGround = GameObject.Find("BackgroundBlack") ; 
			SpriteRenderer tmpRenderer =  mBackGround.GetComponent<SpriteRenderer>() ;
			// The background is moved to sort order 29, and the cover is lifted 1.5 seconds later.
			tmpRenderer.sortingOrder = 29 ; 

			Invoke("DisableBlackCover" , 1.5f) ; 
		}
	}
		
	
	/// <summary>
	/// Called by name from Invoke; lifting the cover sends back Origin_Ani_4.
	/// </summary>
	void DisableBlackCover()
	{
		mPlayController.DisableBlackCoverUnderUI(this , "Origin_Ani_4") ; 	
	}
	
	
	
	// 엔딩 선언 
	public override void CustomUpdate()
	{
		// While the credit is active, each call moves it up by a fixed 0.005 units, with no time
		// scaling. For example, a credit starting at y = -10 reaches 0 after 2000 calls.
		if(mEndingCredit.activeSelf == true)
		{
			if(0 > mEndingCredit.transform.position.y)
			{
				Vector2 tmpV = mEndingCredit.transform.position ; 
				tmpV.y += 0.005f ; 
				mEndingCredit.transform.position = tmpV ; 
			}
			else
			{
				// Deactivating the credit makes this branch run only once, so SceneLoad is queued
				// once.
				mEndingCredit.SetActive(false) ; 
				mEndingText.SetActive(true) ;
				
				
				
				Invoke("SceneLoad" , 1.5f) ; 
				
				
				
				
			}
		}
	}
	
	/// <summary>
	/// Loads the scene at build index 0, then stops the background music.
	/// </summary>
	void SceneLoad()
	{
		// 프로젝트의 인덱스 0번을 로드 시킨다 
		Application.LoadLevel(0) ; 
		
		// BGM 을 종료한다 
		csBGMManager.GetInstance().CompusionStopBGM();			
	}
}
