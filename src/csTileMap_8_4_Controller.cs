/*
 * Scripts this map's cutscenes, chosen in CustomStart from two string flags in the info
 * controller: an OriginEnding sequence, a BadEnding sequence, or a Start_Ani opening with the
 * mother that leads to map 8_5. Each step is a tag passed to Listener. The tag comes from a call
 * made directly, from a nav arrival or popup callback, from the black cover's callback, or from
 * Invoke of a small wrapper after a delay. The mother, her nav and the camera tracker are fields
 * set in CustomStart and reused later, so Listener relies on CustomStart having taken the matching
 * branch.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csTileMap_8_4_Controller : csEventTileMapBase 
{
	public GameObject				mAriMomStartPos;
	public Animator					mDoorAnim;
	public GameObject				mText_01;
	public GameObject				mText_02;
	public GameObject				mEndText;
	public GameObject				mExtraObject;
	public GameObject				mNoiseObjet;
	
	/// <summary>
	/// Spawned by CreateMom only in the two opening branches; the OriginEnding and bad-ending
	/// branches leave it and mMomNavANi null.
	/// </summary>
	GameObject						mAriMom;

	csCameraTracking				mCameraTracker				= null;
	csMonsterNavAni					mMomNavANi;


    public override void			CustomStart()
    {
		// 이벤트 체크 
		string		_badEnding_Check		= mInfoController.GetStringData("BadEnding");
		string		_origin_rescue			= mInfoController.GetStringData("OriginalEnding_Start");
		
		// The keypad is disabled before any branch runs. When OriginalEnding_Start is not Y and
		// BadEnding is anything other than Y, N or empty, no branch matches and nothing further
		// starts.
		mPlayController.SettingEnableKeyPad( false );
		mPlayController.HideKeyPad();

		// OriginalEnding_Start is checked first, so it wins even when BadEnding is also set.
		if( _origin_rescue == "Y" )
		{
			csBGMManager.GetInstance().CompusionStopBGM();

			mDoorAnim.SetTrigger( "open" );
			
			mCameraTracker			= mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			mCameraTracker.ChangeTarget( mPlayController.mPlayerObject );
			
			mPlayController.mPlayerObject.SetActive( true );
			mPlayController.DisableBlackCoverUnderUI( this, "OriginEnding_1" );
		}
		else if( _badEnding_Check == "Y" )
		{
			// Bad-ending branch: the extra object is hidden, the camera follows the player, and
			// the cover's callback starts BadEnding_Ani_1.
			mExtraObject.SetActive( false );
			
			mCameraTracker			= mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			mCameraTracker.ChangeTarget( mPlayController.mPlayerObject );
			
			mPlayController.mPlayerObject.SetActive( true );
			mPlayController.DisableBlackCoverUnderUI( this, "BadEnding_Ani_1" );
		}
		else if( _badEnding_Check == string.Empty )
		{
			// Empty-flag branch: BadEnding stays empty, and 8_5 reads that value to choose its END
			// sequence instead of returning here.
			csBGMManager.GetInstance().PlayBGM( "BGM_Penguinum_Another_air_op" );
			mDoorAnim.SetTrigger( "open" );
			mPlayController.HideKeyPad();

			CreateMom();		
			
			// 4. 최종 카메라 설정
			mCameraTracker			= mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			// The camera follows the mother here, not the player, during the opening walk.
			mCameraTracker.ChangeTarget( mAriMom );
			
			mPlayController.mPlayerObject.SetActive( true );
			mMomNavANi		= mAriMom.GetComponent<csMonsterNavAni>();
			
			mPlayController.DisableBlackCoverUnderUI( this, "Start_Ani_1" );
		}
		else if( _badEnding_Check == "N" )
		{
			mExtraObject.SetActive( false );
			// BadEnding is set to Y before the same opening plays, so 8_5 later sends the player
			// back here and CustomStart takes the bad-ending branch.
			mInfoController.SetStringData( "BadEnding", "Y" );
			mDoorAnim.SetTrigger( "open" );
			mPlayController.HideKeyPad();

			CreateMom();		


			mCameraTracker			= mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			mCameraTracker.ChangeTarget( mAriMom );
			
			mPlayController.mPlayerObject.SetActive( true );
			mMomNavANi		= mAriMom.GetComponent<csMonsterNavAni>();
			
			mPlayController.DisableBlackCoverUnderUI( this, "Start_Ani_1" );
        }
	}
	

	/// <summary>
	/// Delayed step of the OriginEnding sequence: after the nod the player walks to (4, 5), and the
	/// FadeOut callback raises the cover that leads to NextStage.
	/// </summary>
	void			GoCharMove()
	{
		csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
		_char_navigation.MoveAndShowDirection( new Vector2( 4.0f, 5.0f ), "UP", this, "FadeOut" );
	}
		
		
	/// <summary>
	/// Loads scene index 0 through Application.LoadLevel, ending the bad-ending text sequence.
	/// </summary>
	void				SceneLoad()
	{
		Application.LoadLevel( 0 );
	}
	
	/// <summary>
	/// These wrappers exist because Invoke calls a method by its name string, so renaming one
	/// breaks its Invoke call without a compile error.
	/// </summary>
	void			BadEndingEnd_1()
	{
		Listener( "BadEndingEnd_1" );
	}
	
	void			BadEndingEnd_2()
	{
		Listener( "BadEndingEnd_2" );
	}
	
	void			BadEndingEnd_3()
	{
		Listener( "BadEndingEnd_3" );
	}
	
	
	/// <summary>
	/// Runs 1.1 s after CLOSE. It shows an exclamation over the player, turns them RIGHT, and
	/// raises BadEndingBlackCover after another 1.0 s.
	/// </summary>
	void			Emotion_1()
	{
		mCharController.mIsEnable = false;
		mPlayController.ShowEmotionPopup( csCharacterEmotionController.EmotionType.EmotionExclamation, 1.0f, mPlayController.mPlayerObject, 0.3f );
		mCharController.SetCharAnimStateCompulsionDirection( "idle", "RIGHT" );
		Invoke( "BadEndingBlackCover", 1.0f );
	}
	
	void			BadEndingBlackCover()
	{
		Listener( "BadEndingBlackCover" );
	}
	
	/// <summary>
	/// Invoked 0.5 s after Start_Ani_8; the cover's callback tag BlackCover then loads map 8_5.
	/// </summary>
	void			BlackCover()
	{
		mPlayController.EnableBlackCoverUnderUI( this, "BlackCover" );
	}
	
	void			CharMove()
	{
		csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
		_char_navigation.MoveAndShowDirection( new Vector2( 9.0f, 6.0f ), "UP", this, "Start_Ani_6" );
	}
	
	/// <summary>
	/// Spawns the mother prefab under the map container and links its nav to this map's tile
	/// controller and start marker. It then moves her onto that marker's world position.
	/// </summary>
	void			CreateMom()
	{
		csPlayGameController		_controller	= mPlayObject.GetComponent<csPlayGameController>();
		GameObject				_player		= _controller.mPlayerObject;
        mAriMom				= csGameObjectManager.GetInstance().GetGameObjectFromPrefabString( "AriMomBase" );
		mAriMom.transform.parent	= _controller.mMapContainer.transform;
		csMonsterNavAni		_nav			= mAriMom.GetComponent<csMonsterNavAni>();
		_nav.mTileController	= this.gameObject.GetComponent<csTileController>();
		_nav.mStartPosition		= mAriMomStartPos;
		
		mAriMom.transform.position		= mAriMomStartPos.transform.position;
	}
	
    /// <summary>
    /// Dispatches every step of the three sequences by tag; a tag that matches no branch does
    /// nothing.
    /// </summary>
    public override void			Listener( string _tag = "", Dictionary<string, string> _info = null )
    {
        if( _tag == "Start_Ani_1" )
        {
        	// The player is placed by setting the transform directly, and then both characters
        	// walk. Only the player's arrival at (10, 15) reports Start_Ani_4; the mother's walk
        	// to (9, 15) has no callback.
        	mPlayController.mPlayerObject.transform.position	= new Vector2( 4.32f, -6.56f );
			Vector2		_destination		= new Vector2( 9.0f, 15.0f );
			mMomNavANi.MoveAndShowDirection( _destination, "right", this, string.Empty );


			mCharController.mIsEnable		= false;
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			_destination		= new Vector2( 10.0f, 15.0f );
			_char_navigation.MoveAndShowDirection( _destination, "LEFT", this, "Start_Ani_4" );
			
			
        }
        else if( _tag == "Start_Ani_4" )
        {
        	mMomNavANi.SetCharAnimState( "right_idle" );
			// Closing the mother's message popup reports Start_Ani_5.
			mPlayController.ShowCharacterMessagePopup( LO.String( "text_8_2_2" ), "mammy_basic", this, "Start_Ani_5" );
		}
		else if( _tag == "Start_Ani_5" )
		{
			// The player nods while the mother walks back to (9, 6); 0.3 s later CharMove sends
			// the player to (9, 6) as well. The mother then continues to (4, 5) through MomMove,
			// and the player continues to (5, 5) through Start_Ani_6.
			mCharController.mIsEnable		= false;
			mCharController.SetCharAnimStateCompulsionDirection( "nod", "LEFT" );
			
			Vector2		_destination		= new Vector2( 9.0f, 6.0f );
			mMomNavANi.MoveAndShowDirection( _destination, "back", this, "MomMove" );
			Invoke( "CharMove", 0.3f );
		}
		else if( _tag == "Start_Ani_6" )
		{
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			Vector2		_destination		= new Vector2( 5.0f, 5.0f );
			// The mother's walk (MomMove) alone carries the sequence on to Start_Ani_8.
			_char_navigation.MoveAndShowDirection( _destination, "UP", this, string.Empty );
		
		}
		else if( _tag == "MomMove" )
		{
			Vector2		_destination		= new Vector2( 4.0f, 5.0f );
			mMomNavANi.MoveAndShowDirection( _destination, "back", this, "Start_Ani_8" );		
		}
		else if( _tag == "Start_Ani_8" )
		{
			// A 0.5 s pause after the mother reaches (4, 5), then the cover rises.
			Invoke( "BlackCover", 0.5f );
		}
		else if( _tag == "BlackCover" )
		{
			// The target map name, facing and tile position go in as strings before CurrentLoadMap
			// runs in currentload mode: here map 8_5 at (21, 6), facing UP.
			Dictionary< string, string>		_next_tile		= new Dictionary< string, string>();
			_next_tile[ "NAME" ]					= "TileMap_8_5_generated";	
			_next_tile[ "UserCurrentMapDirection" ]	= "UP";
			_next_tile[ "UserCurrentMapPosX" ]		= "21";
			_next_tile[ "UserCurrentMapPosY" ]		= "6";	
			mPlayController.mCurrentPlayerInfoDic = _next_tile;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		}
		else if( _tag == "BadEnding_Ani_1" )
		{
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			// Bad-ending trace: the player walks to (5, 6) facing UP. CLOSE then shows a question
			// mark and closes the door, and Emotion_1 follows 1.1 s later.
			_char_navigation.MoveAndShowDirection( new Vector2( 5.0f, 6.0f ), "UP", this, "CLOSE" );
		}
		else if( _tag == "CLOSE" )
		{
			// Character control is switched off before the pose is forced, as in the other
			// scripted poses.
			mCharController.mIsEnable = false;
			mCharController.SetCharAnimStateCompulsionDirection( "idle", "UP" );
			mPlayController.ShowEmotionPopup( csCharacterEmotionController.EmotionType.EmotionQuestion, 1.0f, mPlayController.mPlayerObject, 0.3f );
			mDoorAnim.SetTrigger( "closing" );
			Invoke( "Emotion_1", 1.1f );
        }
        else if( _tag == "BadEndingBlackCover" )
		{
			// Pans the camera to the first text object; the arrival callback raises BadEndingEnd.
			mCameraTracker.ChangeTarget( mText_01, 250.0f, this, "BadEndingEnd" );
		}
		else if( _tag == "BadEndingEnd" )
		{
			// From the camera's arrival to the scene load: text one for 2.0 s, a 0.5 s gap, text
			// two for 3.0 s, then the end text for 2.5 s, 8.0 s in all.
			mText_01.SetActive( true );
			Invoke( "BadEndingEnd_1", 2.0f );
		}
		else if( _tag == "BadEndingEnd_1" )
		{
			mText_01.SetActive( false );
			Invoke( "BadEndingEnd_2", 0.5f );
		}
		else if( _tag == "BadEndingEnd_2" )
		{
			mText_02.SetActive( true );
			Invoke( "BadEndingEnd_3", 3.0f ); 
		}
		else if( _tag == "BadEndingEnd_3" )
		{
			mText_02.SetActive( false );
			// Called directly, so the end text appears in the same frame that hides text two.
			Listener( "BadEndingEnd_4" );
		}
		else if( _tag == "BadEndingEnd_4" )
		{
			mEndText.SetActive( true );
			Invoke( "SceneLoad", 2.5f );
		}
		else if( _tag == "OriginEnding_1" )
		{
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			// OriginEnding trace: walk to (11, 14) facing RIGHT, two ari_smile message lines, walk
			// to (12, 14) facing LEFT, a nod, and GoCharMove 1.0 s later.
			_char_navigation.MoveAndShowDirection( new Vector2( 11.0f, 14.0f ), "RIGHT", this, "OriginEnding_2" );
		}
		else if( _tag == "OriginEnding_2" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.String( "text_8_2_1" ), "ari_smile", this, "OriginEnding_3" );
		}
		else if( _tag == "OriginEnding_3" )
		{
			mPlayController.ShowCharacterMessagePopup( LO.String( "text_8_2_2" ), "ari_smile", this, "OriginEnding_4" );
		}
		else if( _tag == "OriginEnding_4" )
		{
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			_char_navigation.MoveAndShowDirection( new Vector2( 12.0f, 14.0f ), "LEFT", this, "OriginEnding_5" );
		}
		else if( _tag == "OriginEnding_5" )
		{
			mCharController.mIsEnable		= false;
			mCharController.SetCharAnimStateCompulsionDirection( "nod", "LEFT" );
			Invoke( "GoCharMove", 1.0f );
		}
		else if( _tag == "FadeOut" )
		{
			mPlayController.EnableBlackCoverUnderUI( this, "NextStage" );
		}
		else if( _tag == "NextStage" )
		{		
			// Return_8_1 is stored before the load, which sends the player to map 8_1 at (8, 8)
			// facing LEFT.
			mInfoController.SetStringData( "Return_8_1", "Y" );

			Dictionary< string, string>		_next_tile		= new Dictionary< string, string>();
			_next_tile[ "NAME" ]					= "TileMap_8_1_generated";	
			_next_tile[ "UserCurrentMapDirection" ]	= "LEFT";
			_next_tile[ "UserCurrentMapPosX" ]		= "8";
			_next_tile[ "UserCurrentMapPosY" ]		= "8";
			mPlayController.mCurrentPlayerInfoDic = _next_tile;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		
		}
    }
}
