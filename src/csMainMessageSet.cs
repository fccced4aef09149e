/*
 * Matches the three option buttons to the saved settings. Each of the BGM, effect and vibration
 * options stored as "N" triggers OffDefault on its button at index 0, 1 or 2 of mButtonObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class csMainMessageSet : MonoBehaviour {
	public List<GameObject> mButtonObject = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Setting() {
		string bgmSwitch = csPlayerSecure.GetInstance().GetString("BGM_AudioOption");
		string effectSwitch = csPlayerSecure.GetInstance().GetString("Effect_AudioOption");
		string vibeeSwitch = csPlayerSecure.GetInstance().GetString("VibrationOption");

		// Only "N" turns a button off. An unset option leaves its animator in the default state. A
		// missing list index throws only when that option is "N".
		if(bgmSwitch == "N") {
			Animator butAni = mButtonObject[0].GetComponent<Animator>();
			butAni.SetTrigger("OffDefault");
		}
		
		if(effectSwitch == "N") {
			Animator butAni = mButtonObject[1].GetComponent<Animator>();
			butAni.SetTrigger("OffDefault");
		}
		
		if(vibeeSwitch == "N") {
			Animator butAni = mButtonObject[2].GetComponent<Animator>();
			butAni.SetTrigger("OffDefault");
		}
	}
}
