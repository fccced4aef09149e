/*
 * Flashes a shadow object for two seconds the first time an ACTION tag arrives. It records this in
 * the Map_1_4_Arrived_Mirror_Smile_Done flag, so the flash doesn't repeat while that flag stays
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTilemap_1_4_shadow : csEventReceiver
{
	private csGameInfoController mInfoController;

	private GameObject mplayControllerObject;
	
	public GameObject shadowObject;

	void Start () {
		if (mplayControllerObject == null) 
			mplayControllerObject = GameObject.Find ("PlayGameController");
		mInfoController = mplayControllerObject.GetComponent<csGameInfoController>();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION") {
			string tMap_1_4_Arrived_Mirror_Smile_Done = mInfoController.GetStringData ("Map_1_4_Arrived_Mirror_Smile_Done");
			if (tMap_1_4_Arrived_Mirror_Smile_Done == string.Empty) {
				shadowObject.SetActive (true);
				// The flag is set at once, before shadow_Off runs 2 seconds later.
				Invoke ("shadow_Off", 2);
				mInfoController.SetStringData ("Map_1_4_Arrived_Mirror_Smile_Done", "Y");
			}
		}
	}

	void shadow_Off()
	{
		shadowObject.SetActive (false);
	}
}
