using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Takes the player through an unlocked door to the map and tile the door links to.
/// </summary>
public class csMapLinkedController : MonoBehaviour {

	public void MoveToLinkedMap(csItemHaveEvent _door)
	{
		csPlayGameController playController = gameObject.GetComponent<csPlayGameController>();
		Dictionary<string, string> currentPlayerInfoDic = new Dictionary<string, string>();
		currentPlayerInfoDic["NAME"] = _door.mLinkMapName;
		currentPlayerInfoDic["UserCurrentMapPosX"] = _door.mLinkPosX.ToString();
		currentPlayerInfoDic["UserCurrentMapPosY"] = _door.mLinkPosY.ToString();
		currentPlayerInfoDic["UserCurrentMapDirection"] = _door.mLinkDirection;

		playController.mCurrentPlayerInfoDic = currentPlayerInfoDic;
		playController.mIsLoadMode = "currentload";
		playController.CurrentLoadMap();
	}
}
