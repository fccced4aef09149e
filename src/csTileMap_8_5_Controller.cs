/*
 * Plays the scene on map 8_5 that follows the 8_4 opening: the player and the mother walk up, a
 * cover rises, and the BadEnding flag decides the exit. With the flag empty, two text objects are
 * shown in turn and the player is sent to map 1_1. Otherwise the player returns to map 8_4.
 * CustomStart spawns the mother and caches her nav and the camera tracker for Listener, and
 * delayed steps run through Invoke wrappers named after their tags.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_8_5_Controller : csEventTileMapBase 
{
	public GameObject				mAriMomStartPos;
	public GameObject				mText_1_Obj;
	public GameObject				mText_2_Obj;
	
	GameObject						mAriMom;

	csCameraTracking				mCameraTracker						= null;
	csMonsterNavAni					mMomNavANi;

    public override void			CustomStart()
    {
		string		_badEnding_Check		= mInfoController.GetStringData("BadEnding");
		
		// Music starts only when BadEnding is empty, the same case that later plays the END
		// sequence.
		if( _badEnding_Check == string.Empty )
		{
			csBGMManager.GetInstance().PlayBGM( "BGM_Penguinum_Another_air_op" );
		}
		
		mPlayController.SettingEnableKeyPad( false );
		mPlayController.HideKeyPad();

		CreateMom();
		mMomNavANi		= mAriMom.GetComponent<csMonsterNavAni>();
		
		mCameraTracker		= mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
		mCameraTracker.ChangeTarget( mPlayController.mPlayerObject );
		
		mMomNavANi.SetCharAnimState( "back_idle" );
		
		// Control is disabled and the player is posed idle facing UP before the cover is removed,
		// so the scene opens with both characters standing.
		mCharController.mIsEnable = false;
		mCharController.SetCharAnimStateCompulsionDirection( "idle", "UP" );
		
		mPlayController.DisableBlackCoverUnderUI( this, "Start_Ani_1" );
    }

	
	
	/// <summary>
	/// Wrappers for Invoke, which calls a method by its name; each forwards its own tag to
	/// Listener.
	/// </summary>
	void			Start_Ani_2()
	{
		Listener( "Start_Ani_2" );
	}
	
	void			Start_Ani_3()
	{
		Listener( "Start_Ani_3" );
	}
	
	void			END3()
	{
		Listener( "END3" );
	}
	
	void			END4()
	{
		Listener( "END4" );
	}
	void			END5()
	{
		Listener( "END5" );
	}
	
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
	
	
    public override void			Listener( string _tag = "", Dictionary<string, string> _info = null )
    {
		if( _tag == "Start_Ani_1" )
        {
			// Timeline: 1.0 s after the cover, the player walks to (9, 6) with no callback. 1.0 s
			// after that, the mother walks to (10, 6) and reports Start_Ani_4.
			Invoke( "Start_Ani_2", 1.0f );
		}
		else if( _tag == "Start_Ani_2" )
		{
			csCharacterNav		_char_navigation		= mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			Vector2		_destination		= new Vector2( 9.0f, 6.0f );
			mCharController.mIsEnable		= false;
			_char_navigation.MoveAndShowDirection( _destination, "UP", this, string.Empty );
			
			Invoke( "Start_Ani_3", 1.0f );
		}
		else if( _tag == "Start_Ani_3" )
		{
			Vector2		_destination2		= new Vector2( 10.0f, 6.0f );
			mMomNavANi.MoveAndShowDirection( _destination2, "back", this, "Start_Ani_4" );		
		}
		else if( _tag == "Start_Ani_4" )
		{
			// The flag is read again here. 8_4 stores Y before its N-branch opening, so that path
			// returns to 8_4, whose bad-ending branch then plays.
			string		_badEnding_Check		= mInfoController.GetStringData("BadEnding");
			
			if( _badEnding_Check == string.Empty )
			{
				mPlayController.EnableBlackCoverUnderUI( this, "END" );
			}
			else
			{
				mPlayController.EnableBlackCoverUnderUI( this, "NextTile" );
			}
		}
		else if( _tag == "END" )
		{
			csBGMManager.GetInstance().CompusionStopBGM();
			// The arrival callback raises END2, which retargets the same object without a callback
			// and shows the first text.
			mCameraTracker.ChangeTarget( mText_1_Obj, 50.0f, this, "END2" );
		}
		else if( _tag == "END2" )
		{
			mCameraTracker.ChangeTarget( mText_1_Obj, 50.0f, this, string.Empty );
			mText_1_Obj.SetActive( true );
			// Text one shows for 1.5 s, then a 0.5 s gap and text two for 1.0 s, after which END6
			// runs at once.
			Invoke( "END3", 1.5f );
		}
		else if( _tag == "END3" )
		{
			mText_1_Obj.SetActive( false );
			Invoke( "END4", 0.5f );
		}
		else if( _tag == "END4" )
		{
			mText_2_Obj.SetActive( true );
			Invoke( "END5", 1.0f );
		}
		else if( _tag == "END5" )
		{
			mText_2_Obj.SetActive( false );
			Listener( "END6" );
		}
		else if( _tag == "END6" )
		{
			// 원래 씬으로 가도록 합니다.
			mCameraTracker.ChangeTarget( mPlayController.mPlayerObject );
			// The camera is pointed back at the player first, then the player is handed to this
			// map's tile controller and hidden before the load request.
			csTileController		_controller		= this.gameObject.GetComponent<csTileController>();
			_controller.mPlayerObject				= mPlayController.mPlayerObject;
			mPlayController.mPlayerObject.SetActive( false );
			
			Dictionary< string, string>		_next_tile		= new Dictionary< string, string>();
			// The dictionary replaces the controller's player info before CurrentLoadMap: map 1_1
			// at (5, 5), facing DOWN.
			_next_tile[ "NAME" ]					= "TileMap_1_1_generated";	
			_next_tile[ "UserCurrentMapDirection" ]	= "DOWN";
			_next_tile[ "UserCurrentMapPosX" ]		= "5";
			_next_tile[ "UserCurrentMapPosY" ]		= "5";
			mPlayController.mCurrentPlayerInfoDic = _next_tile;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		}
		else if( _tag == "NextTile" )
		{
			// 원래 씬으로 가도록 합니다.
			csTileController		_controller		= this.gameObject.GetComponent<csTileController>();
			_controller.mPlayerObject			= mPlayController.mPlayerObject;
			mPlayController.mPlayerObject.SetActive( false );
			
			Dictionary< string, string>		_next_tile		= new Dictionary< string, string>();
			// Returns to 8_4 at (4, 5) facing DOWN; with BadEnding set there, 8_4 plays its bad
			// ending.
			_next_tile[ "NAME" ]					= "TileMap_8_4_generated";	
			_next_tile[ "UserCurrentMapDirection" ]	= "DOWN";
			_next_tile[ "UserCurrentMapPosX" ]		= "4";
			_next_tile[ "UserCurrentMapPosY" ]		= "5";
			mPlayController.mCurrentPlayerInfoDic = _next_tile;
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		}
	}
}
