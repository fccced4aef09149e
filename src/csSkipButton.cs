/*
 * Skip button. LoadMap covers the screen, and half a second later LoadMaping closes any open
 * message popup and loads TileMap_1_1_generated with the player at 5,5 facing down. Update hides
 * the button whenever that map is already current.
 */
using UnityEngine;
using System.Collections.Generic;

public class csSkipButton : MonoBehaviour {
	public csPlayGameController mPlayController;
	public GameObject mMessagePopup;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(mPlayController.mCurrentMapString == "TileMap_1_1_generated") {
			gameObject.SetActive(false);
		}
	}
	
	public void LoadMap() {
		// Invoke finds LoadMaping by its name string, so renaming that method breaks this call.
		Invoke("LoadMaping", 0.5f);
		mPlayController.EnableBlackCoverUnderUI(null, string.Empty);
	}

	private void LoadMaping() {
		// 뭔가 메세지 팝업이 열려있는 상태라면 닫아준다.
		if(mMessagePopup.activeSelf) {
			csPopupMessage messageScript = mMessagePopup.GetComponent<csPopupMessage>();
			messageScript.MessageButtonAction();
		}

		Dictionary<string, string> currentPlayerInfoDic  = new Dictionary<string, string>();
		currentPlayerInfoDic["NAME"] = "TileMap_1_1_generated";
		currentPlayerInfoDic["UserCurrentMapDirection"] = "DOWN";
		currentPlayerInfoDic["UserCurrentMapPosX"] = "5";
		currentPlayerInfoDic["UserCurrentMapPosY"] = "5";

		// The info map is replaced whole, and the load mode is set, before CurrentLoadMap and then
		// Recompose are called.
		mPlayController.mCurrentPlayerInfoDic = currentPlayerInfoDic;
		mPlayController.mIsLoadMode = "currentload";
		mPlayController.CurrentLoadMap();
		gameObject.SetActive(false);
		mPlayController.Recompose();
	}

}
