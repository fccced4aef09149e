/*
 * On ACTION, plays unlock and oxygen sounds, starts a 30 timer UI and writes "30" to
 * "TileMap_5_TimeCount". The timer's "CharDie" callback kills the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_ReBreath : csEventObjectBase {
		
	public override void CustomStart()
	{
		base.CustomStart();		
	}
		
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		if(_tag == "ACTION")
		{
			AudioController.Play("sound_5_85_unlocking_metal_door");
			mPlayController.ShowTimerUI(30, this, "CharDie");
			AudioController.Play("sound_5_88_supply_O2", 100.0f, 0.5f, 0);
			mInfoController.SetStringData("TileMap_5_TimeCount", "30");
		}
		else if(_tag == "CharDie")
		{
			// The controller is looked up at callback time, since this class caches no reference.
			mPlayController.mPlayerObject.GetComponent<csCharacterController>().CharacterDie("Default", 0.5f);
		}
	}
}
