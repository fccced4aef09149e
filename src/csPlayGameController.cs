using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Play controller on "PlayGameController": loads the maps, places the player and opens the
/// popups, cover, timer and keypad for the events and maps.
/// </summary>
public class csPlayGameController : MonoBehaviour
{
	// 플레이어, 맵, 카메라
	public GameObject								mPlayerObject;
	public GameObject								mMapContainer;
	public GameObject								mPlayerCamera;
	public GameObject								mSkipButton;

	// 팝업
	public csPopupMessage							mMessagePopupController;
	public csPopupAction							mActionPopupController;
	public csPopupPassword							mPasswordPopupController;
	public csPopupCharacterMessage					mCharacterPopupController;
	public csCenterMessageController				mCenterMessageController;
	public csTimerUIController						mTimerUIController;
	public csBlackCoverUnderUIComponent				mBlackCoverUnderUI;
	public GameObject								mShadowObject;

	// 키패드
	public GameObject								mKeyPad;
	public bool										mEnableKeyPad					= true;

	// 로드 정보
	public Dictionary<string, string>				mCurrentPlayerInfoDic			= new Dictionary<string, string>();
	public string									mIsLoadMode						= string.Empty;
	public string									mCurrentMapString				= string.Empty;

	public csGameInfoController						mInfoController;

	// Entry tile and facing of the loaded map, for a player rebuilt by Recompose.
	private GameObject								mEntryTile;
	private string									mEntryDirection					= string.Empty;

	/// <summary>
	/// Goes on from the map entry saved by the last load, else starts a new game on the first map.
	/// </summary>
	void Start()
	{
		mInfoController = this.gameObject.GetComponent<csGameInfoController>();

		Dictionary<string, string> _dic = new Dictionary<string, string>();
		string _savedMap = mInfoController.GetStringData("UserCurrentMapName");
		if(_savedMap == string.Empty)
		{
			_dic["NAME"] = "TileMap_1_1_generated";
			_dic["UserCurrentMapDirection"] = "DOWN";
			_dic["UserCurrentMapPosX"] = "5";
			_dic["UserCurrentMapPosY"] = "5";
		}
		else
		{
			_dic["NAME"] = _savedMap;
			_dic["UserCurrentMapDirection"] = mInfoController.GetStringData("UserCurrentMapDirection");
			_dic["UserCurrentMapPosX"] = mInfoController.GetStringData("UserCurrentMapPosX");
			_dic["UserCurrentMapPosY"] = mInfoController.GetStringData("UserCurrentMapPosY");
		}

		mCurrentPlayerInfoDic = _dic;
		mIsLoadMode = "currentload";
		CurrentLoadMap();
	}

	/// <summary>
	/// The old map goes with everything spawned under it; the new map's CustomStart runs on the
	/// next Start pass, after this returns. The entry is saved so a restart goes on from here.
	/// </summary>
	public void CurrentLoadMap()
	{
		if(mIsLoadMode == "currentload")
		{
			string _name = mCurrentPlayerInfoDic["NAME"];
			string _x = mCurrentPlayerInfoDic["UserCurrentMapPosX"];
			string _y = mCurrentPlayerInfoDic["UserCurrentMapPosY"];
			string _direction = mCurrentPlayerInfoDic["UserCurrentMapDirection"];

			// The new map's bases read the player in Awake, so a destroyed one is rebuilt first.
			if(mPlayerObject == null)
			{
				mPlayerObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("PlayerCharacter");
			}

			if(mMapContainer != null)
			{
				Destroy(mMapContainer);
			}

			mMapContainer = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(_name);
			mCurrentMapString = _name;

			csTileController _tileController = mMapContainer.GetComponent<csTileController>();
			mEntryTile = _tileController.GetGameObjectIndex(int.Parse(_x), int.Parse(_y));
			mEntryDirection = _direction;

			mInfoController.SetStringData("UserCurrentMapName", _name);
			mInfoController.SetStringData("UserCurrentMapPosX", _x);
			mInfoController.SetStringData("UserCurrentMapPosY", _y);
			mInfoController.SetStringData("UserCurrentMapDirection", _direction);

			SetPlayerOnEntryTile();
			BindPlayer();

			csEventTileMapBase _mapController = mMapContainer.GetComponent<csEventTileMapBase>();
			_mapController.Listener("SettingDoneListener", null);
		}
	}

	/// <summary>
	/// A destroyed player is built again from "PlayerCharacter" on the map's entry tile; the nav,
	/// map, map controller and camera are pointed at the player either way.
	/// </summary>
	public void Recompose()
	{
		if(mPlayerObject == null)
		{
			mPlayerObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("PlayerCharacter");
			SetPlayerOnEntryTile();
		}
		BindPlayer();
	}

	private void SetPlayerOnEntryTile()
	{
		csCharacterController _char = mPlayerObject.GetComponent<csCharacterController>();
		csTileInfo _tileInfo = mEntryTile.GetComponent<csTileInfo>();

		mPlayerObject.transform.position = mEntryTile.transform.position;
		_char.mPlayerStartTile = mEntryTile;
		_char.mCurrentPlayerTile = mEntryTile;
		_char.mCurrentIndex = new Vector2(_tileInfo.mTileIndexX, _tileInfo.mTileIndexY);

		// An empty direction keeps the facing.
		if(mEntryDirection != string.Empty)
		{
			_char.SetCharAnimStateCompulsionDirection("idle", mEntryDirection);
		}
	}

	private void BindPlayer()
	{
		csTileController _tileController = mMapContainer.GetComponent<csTileController>();
		csEventTileMapBase _mapController = mMapContainer.GetComponent<csEventTileMapBase>();

		mPlayerObject.GetComponent<csCharacterNav>().mTileController = _tileController;
		_tileController.mPlayerObject = mPlayerObject;
		_mapController.mCharController = mPlayerObject.GetComponent<csCharacterController>();

		csCameraTracking _camera = mPlayerCamera.GetComponent<csCameraTracking>();
		_camera.mTargetObject = mPlayerObject;
		_camera.CameraPositionToTarget();
	}

	/// <summary>
	/// True while a popup waits for the player; the keypad does not move the player then.
	/// </summary>
	public bool IsPopupOpen()
	{
		return mMessagePopupController.gameObject.activeSelf
			|| mActionPopupController.gameObject.activeSelf
			|| mPasswordPopupController.gameObject.activeSelf
			|| mCharacterPopupController.gameObject.activeSelf;
	}

	public void ShowMessagePopup(string _message, csEventReceiver _listener = null, string _tag = "")
	{
		mMessagePopupController.ShowMessage(_message, _listener, _tag);
	}

	public void ShowActionPopup(List<string> _choices, csEventReceiver _listener, string _tag)
	{
		mActionPopupController.ShowAction(_choices, _listener, _tag);
	}

	public void ShowPasswordPopup(int _digits, csEventReceiver _listener, string _tag)
	{
		mPasswordPopupController.ShowPassword(_digits, _listener, _tag);
	}

	public void ShowCenterMessageSingle(string _message, csEventReceiver _listener = null, string _tag = "", string _type = "")
	{
		List<string> _list = new List<string>();
		_list.Add(_message);
		mCenterMessageController.ShowMessage(_list, _listener, _tag, _type);
	}

	public void ShowCenterMessageMulti(List<string> _messages, csEventReceiver _listener, string _tag, string _type = "")
	{
		mCenterMessageController.ShowMessage(_messages, _listener, _tag, _type);
	}

	public void ShowCharacterMessagePopup(string _message, string _faceKey, csEventReceiver _listener, string _tag = "")
	{
		List<ConversationData> _list = new List<ConversationData>();
		_list.Add(ConversationData.CreateData(_message, _faceKey));
		mCharacterPopupController.ShowMessage(_list, _listener, _tag);
	}

	public void ShowCharacterUserMessagePopup(List<ConversationData> _list, csEventReceiver _listener, string _tag)
	{
		mCharacterPopupController.ShowMessage(_list, _listener, _tag);
	}

	/// <summary>
	/// Plain texts through the dialogue popup, without a face.
	/// </summary>
	public void ShowUserMessagePopup(List<string> _messages, csEventReceiver _listener, string _tag)
	{
		List<ConversationData> _list = new List<ConversationData>();
		for(int i = 0; i < _messages.Count; i++)
		{
			_list.Add(ConversationData.CreateData(_messages[i], string.Empty));
		}
		mCharacterPopupController.ShowMessage(_list, _listener, _tag);
	}

	public void ShowEmotionPopup(csCharacterEmotionController.EmotionType _type, float _duration, GameObject _target, float _offset = 0.3f)
	{
		csCharacterEmotionController.ShowEmotionPopUp(_type, _target, _duration, _offset);
	}

	public void ShowTimerUI(int _count, csEventReceiver _listener, string _tag)
	{
		mTimerUIController.ShowTimer(_count, _listener, _tag);
	}

	/// <summary>
	/// A running countdown goes on with the new listener; else it starts again from the count
	/// saved under "TileMap_5_TimeCount".
	/// </summary>
	public void ShowTimerResume(csEventReceiver _listener, string _tag)
	{
		if(mTimerUIController.IsCounting())
		{
			mTimerUIController.SetListener(_listener, _tag);
		}
		else
		{
			int _count = int.Parse(mInfoController.GetStringData("TileMap_5_TimeCount"));
			mTimerUIController.ShowTimer(_count, _listener, _tag);
		}
	}

	public void StopTimerUI()
	{
		mTimerUIController.StopTimer();
	}

	/// <summary>
	/// true = the light shake, false = one hard hit.
	/// </summary>
	public void ShakeScreen(bool _weak)
	{
		csCameraTracking _camera = mPlayerCamera.GetComponent<csCameraTracking>();
		if(_weak)
		{
			_camera.ShakeAnimationWeak();
		}
		else
		{
			_camera.ShakeAnimation();
		}
	}

	/// <summary>
	/// The dark overlay untinted; SetEnableShadowColor tints it.
	/// </summary>
	public void SetEnableShadow(bool _enable)
	{
		SetEnableShadowColor(_enable, Color.white);
	}

	public void SetEnableShadowColor(bool _enable, Color _color)
	{
		mShadowObject.GetComponent<SpriteRenderer>().color = _color;
		mShadowObject.SetActive(_enable);
	}

	public void SettingEnableKeyPad(bool _enable)
	{
		mEnableKeyPad = _enable;
	}

	public void HideKeyPad()
	{
		mKeyPad.SetActive(false);
	}

	public void ShowKeyPad()
	{
		mKeyPad.SetActive(true);
	}

	public void EnableBlackCoverUnderUI(csEventReceiver _listener, string _tag)
	{
		mBlackCoverUnderUI.EnableAnimation(_listener, _tag);
	}

	public void DisableBlackCoverUnderUI(csEventReceiver _listener, string _tag)
	{
		mBlackCoverUnderUI.DisableAnimation(_listener, _tag);
	}
}
