using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player on mPlayerObject. The keypad calls InputDirection / InputRelease / InputAction /
/// InputUseItem: a held direction moves tile by tile (gliding at mSpeed) onto walkable neighbours,
/// one tile for a key let go at once; the others act on the faced tile or use an item on it. Facing
/// is kept in mCharacterDirection; mCurrCharDirection and mInputString are "Default" when no key is
/// held.
/// </summary>
public class csCharacterController : MonoBehaviour {

	public csPlayGameController mPlayController = null;
	public Animator mPlayerAnimator = null;

	public bool mIsEnable = true;
	public GameObject mPlayerStartTile = null;
	public GameObject mCurrentPlayerTile = null;
	public Vector2 mCurrentIndex = Vector2.zero;

	public string mCharacterDirection = "DOWN";
	public string mCurrCharDirection = "Default";
	public string mCurrentCharState = "DOWN_idle";
	public string mInputString = "Default";

	// Frames the present one-tile move has run; 0 when standing.
	public int mIsPlayerMove = 0;
	public float mSpeed = 2.0f;

	// The tile being walked onto, null when standing.
	private GameObject mMoveTile = null;

	void Awake()
	{
		mPlayerAnimator = gameObject.GetComponentInChildren<Animator>();
	}

	void Start()
	{
		mPlayController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		// The walking speed is saved as tenths ("20" = 2 tiles a second).
		mSpeed = float.Parse(csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed()) / 10;
	}

	void Update()
	{
		if(mMoveTile == null)
		{
			return;
		}

		mIsPlayerMove++;
		Vector2 target = mMoveTile.transform.position;
		transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * mSpeed);
		if(transform.position.x == target.x && transform.position.y == target.y)
		{
			// Arrived: the tile is the player's now and hears PASSTILE; with the key let go the
			// player stands idle there.
			GameObject tile = mMoveTile;
			csTileInfo tileInfo = tile.GetComponent<csTileInfo>();
			mMoveTile = null;
			mIsPlayerMove = 0;
			mCurrentPlayerTile = tile;
			mCurrentIndex = new Vector2(tileInfo.mTileIndexX, tileInfo.mTileIndexY);
			bool held = mInputString != "Default";
			if(!held)
			{
				SetAnimState(mCharacterDirection + "_idle");
			}

			csEventReceiver receiver = tile.GetComponent<csEventReceiver>();
			if(receiver != null)
			{
				receiver.Listener("PASSTILE", null);
			}

			// A held key walks straight on; blocked, or with input no longer taken here, the
			// player stops idle.
			if(held && !(IsInputEnable() && Walk(mInputString)))
			{
				InputRelease();
				SetAnimState(mCharacterDirection + "_idle");
			}
		}
	}

	// Keypad input counts only while the player is free, the pad is on and shown, no popup waits and
	// no move runs.
	private bool IsInputEnable()
	{
		return mIsEnable && mPlayController.mEnableKeyPad && mPlayController.mKeyPad.activeSelf
			&& !mPlayController.IsPopupOpen() && mMoveTile == null;
	}

	/// <summary>
	/// "UP"/"DOWN"/"LEFT"/"RIGHT" pressed and held: turn that way and walk if the neighbour is
	/// walkable, on from tile to tile until InputRelease; an object standing there is pushed one
	/// tile further first, or the way is blocked.
	/// </summary>
	public void InputDirection(string _direction)
	{
		if(!IsInputEnable())
		{
			return;
		}
		Walk(_direction);
	}

	/// <summary>
	/// The key is let go: a walk in progress ends on the tile it reaches.
	/// </summary>
	public void InputRelease()
	{
		mInputString = "Default";
		mCurrCharDirection = "Default";
	}

	// Turns to _direction and starts the one-tile move there; false when the way is blocked.
	private bool Walk(string _direction)
	{
		mCharacterDirection = _direction;
		GameObject nextTile = GetTileForCurrentDirection();
		if(nextTile == null || !nextTile.GetComponent<csTileInfo>().mEnableMove)
		{
			SetAnimState(_direction + "_idle");
			return false;
		}

		csTileInfo nextInfo = nextTile.GetComponent<csTileInfo>();
		if(nextInfo.mHaveMoveItem != null)
		{
			// At the map's edge there is nowhere to push it.
			csMoveableObject moveItem = nextInfo.mHaveMoveItem.GetComponent<csMoveableObject>();
			if(!nextInfo.mFriendTiles.ContainsKey(_direction) || !moveItem.TryToMovePushPosition(_direction))
			{
				SetAnimState(_direction + "_idle");
				return false;
			}
		}

		mInputString = _direction;
		mCurrCharDirection = _direction;
		mMoveTile = nextTile;
		SetAnimState(_direction);
		return true;
	}

	/// <summary>
	/// Acts on the faced tile: an unlocked door takes the player to its linked map, any other event
	/// hears "ACTION".
	/// </summary>
	public void InputAction()
	{
		if(!IsInputEnable())
		{
			return;
		}

		GameObject tile = GetTileForCurrentDirection();
		if(tile == null || !tile.GetComponent<csTileInfo>().mHaveEvent)
		{
			return;
		}

		csItemHaveEvent itemEvent = tile.GetComponent<csItemHaveEvent>();
		if(itemEvent != null && itemEvent.mEventType == "DOOR" && itemEvent.mEventState == "UNLOCK")
		{
			mPlayController.gameObject.GetComponent<csMapLinkedController>().MoveToLinkedMap(itemEvent);
			return;
		}

		csEventReceiver receiver = tile.GetComponent<csEventReceiver>();
		if(receiver != null)
		{
			receiver.Listener("ACTION", null);
		}
	}

	/// <summary>
	/// Uses an item the player has on the faced tile's event ("ITEMUSE" with "ITEM").
	/// </summary>
	public void InputUseItem(string _item)
	{
		if(!IsInputEnable())
		{
			return;
		}
		if(int.Parse(mPlayController.gameObject.GetComponent<csGameInfoController>().ItemCount(_item)) <= 0)
		{
			return;
		}

		GameObject tile = GetTileForCurrentDirection();
		if(tile == null || !tile.GetComponent<csTileInfo>().mHaveEvent)
		{
			return;
		}

		csEventReceiver receiver = tile.GetComponent<csEventReceiver>();
		if(receiver != null)
		{
			Dictionary<string, string> info = new Dictionary<string, string>();
			info["ITEM"] = _item;
			receiver.Listener("ITEMUSE", info);
		}
	}

	// The neighbour the player faces; null at the map's edge.
	public GameObject GetTileForCurrentDirection()
	{
		GameObject tile = null;
		mCurrentPlayerTile.GetComponent<csTileInfo>().mFriendTiles.TryGetValue(mCharacterDirection, out tile);
		return tile;
	}

	/// <summary>
	/// Turns in place to mCurrCharDirection (set with mInputString by the caller).
	/// </summary>
	public void SetCharAnimStateDirection()
	{
		if(mCurrCharDirection != "Default")
		{
			mCharacterDirection = mCurrCharDirection;
		}
		SetAnimState(mCharacterDirection + "_idle");
	}

	/// <summary>
	/// Forces a pose ("idle", "nod", "trip", "hug", "shake") facing _direction; empty state is idle,
	/// empty direction is mCurrCharDirection, else the present facing.
	/// </summary>
	public void SetCharAnimStateCompulsionDirection(string _state, string _direction = "")
	{
		if(_state == string.Empty)
		{
			_state = "idle";
		}
		if(_direction == string.Empty && mCurrCharDirection != "Default")
		{
			_direction = mCurrCharDirection;
		}
		if(_direction != string.Empty)
		{
			mCharacterDirection = _direction;
		}
		SetAnimState(mCharacterDirection + "_" + _state);
	}

	private void SetAnimState(string _state)
	{
		mCurrentCharState = _state;
		mPlayerAnimator.SetTrigger(_state);
	}

	/// <summary>
	/// The player dies: control off, the death animation of _dieType, and after _delay the current
	/// map starts again from the tile the player entered it by. Repeated calls make one death.
	/// </summary>
	public void CharacterDie(string _dieType = "Default", float _delay = 0.5f)
	{
		mIsEnable = false;
		if(IsInvoking("DieReload"))
		{
			return;
		}
		mMoveTile = null;
		mIsPlayerMove = 0;
		mPlayerAnimator.SetTrigger(_dieType);
		Invoke("DieReload", _delay);
	}

	private void DieReload()
	{
		csTileInfo startInfo = mPlayerStartTile.GetComponent<csTileInfo>();
		Dictionary<string, string> currentPlayerInfoDic = new Dictionary<string, string>();
		currentPlayerInfoDic["NAME"] = mPlayController.mCurrentMapString;
		currentPlayerInfoDic["UserCurrentMapPosX"] = startInfo.mTileIndexX.ToString();
		currentPlayerInfoDic["UserCurrentMapPosY"] = startInfo.mTileIndexY.ToString();
		currentPlayerInfoDic["UserCurrentMapDirection"] = string.Empty;

		mPlayController.mCurrentPlayerInfoDic = currentPlayerInfoDic;
		mPlayController.mIsLoadMode = "currentload";
		mPlayController.CurrentLoadMap();
		// A death effect may have shrunk the player: the prefab's size comes back.
		transform.localScale = (Resources.Load("PlayerCharacter") as GameObject).transform.localScale;

		// Control and the keypad come back on the entry tile.
		mIsEnable = true;
		mPlayController.SettingEnableKeyPad(true);
		mPlayController.ShowKeyPad();
	}
}
