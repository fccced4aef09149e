/*
 * Shows the intro child object on this map until the STARTANI_1_8 flag is set, and sets that flag
 * the first time an ACTION tag arrives. Start must find an object named PlayGameController,
 * because both controllers are read from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_8_StartAni : csEventReceiver
{
	private csGameInfoController mInfoController;
	private csPlayGameController mPlayController;

	public GameObject mChildObject;

	void Start () {
		GameObject playControllerObject = GameObject.Find("PlayGameController");
		mInfoController = playControllerObject.GetComponent<csGameInfoController>();
		mPlayController = playControllerObject.GetComponent<csPlayGameController>();
		
		
		
		string StartAni = mInfoController.GetStringData("STARTANI_1_8");
		if (StartAni == string.Empty) {
			
			mChildObject.SetActive (true);
		} else {
			
			mChildObject.SetActive (false);
		}
		
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener (_tag, _info);

		string StartAni = mInfoController.GetStringData("STARTANI_1_8");

		// Hiding the child and setting the flag happen once; later ACTION tags change nothing.
		if (_tag == "ACTION") {
			if (StartAni == string.Empty) {
				mChildObject.SetActive (false);
				mInfoController.SetStringData ("STARTANI_1_8", "Y");
			}
		}

	}
}
