using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor-4 buttons, on each floor-4 map root. The buttons are pressed in the order of their
/// indices; a press is taken only when every lower index is pressed. The state lives in the story
/// flags, so a button on one map can be checked from another.
/// </summary>
public class csTileMap_4_Common : MonoBehaviour
{
	public GameObject mPlayObject = null;
	public csGameInfoController mInfoController = null;

	void Awake()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
	}

	public bool IsButtonPressed(int _index)
	{
		return mInfoController.GetStringData("Event_4_Button_Pressed_" + _index) == "Y";
	}

	// True until this button has been pushed once, taken or not.
	public bool IsButtonFirstPressed(int _index)
	{
		return mInfoController.GetStringData("Event_4_Button_Pushed_" + _index) == string.Empty;
	}

	/// <summary>
	/// A push of the button: true when it is pressed now, false when a lower index is still up.
	/// </summary>
	public bool TryToButtonIndex(int _index)
	{
		mInfoController.SetStringData("Event_4_Button_Pushed_" + _index, "Y");

		for (int i = 1; i < _index; i++)
		{
			if (IsButtonPressed(i) == false)
			{
				return false;
			}
		}

		mInfoController.SetStringData("Event_4_Button_Pressed_" + _index, "Y");
		return true;
	}

	/// <summary>
	/// Spawns the following bear in danger mode (set by button ten) on tile (_x, _y) of this map, or
	/// on the player's entry tile for (-1, -1); null when danger mode is off. 4_4 calls it once its
	/// map is set up.
	/// </summary>
	public GameObject TryCreateReverseMapInfo(int _x, int _y)
	{
		if (mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear") != "Y")
		{
			return null;
		}

		csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
		csTileController tileController = gameObject.GetComponent<csTileController>();
		GameObject playerObject = playController.mPlayerObject;

		GameObject startTile = playerObject.GetComponent<csCharacterController>().mPlayerStartTile;
		if (_x != -1 && _y != -1)
		{
			startTile = tileController.GetGameObjectIndex(_x, _y);
		}

		GameObject monster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Bear_Base");
		monster.transform.parent = playController.mMapContainer.transform;

		csMonsterNav nav = monster.GetComponent<csMonsterNav>();
		nav.mTileController = tileController;
		nav.mStartPosition = startTile;

		string playerSpeed = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
		nav.mSpeed = float.Parse(playerSpeed) / 10;
		nav.mFindPathOffset = 3;

		monster.transform.position = startTile.transform.position;

		csMonsterDirection direction = monster.GetComponent<csMonsterDirection>();
		direction.mPlayerObject = playerObject;

		return monster;
	}
}
