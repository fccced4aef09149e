/*
 * Opens this map's door when the player passes its tile, playing the door sound and saving "open"
 * as the shared door state.
 */
using UnityEngine;
using System.Collections.Generic;


public class csTileMap_1_4_Door : csEventObjectBase
{
    public GameObject mDoorObject;

	public override void CustomStart()
	{
        base.CustomStart();
	}

    public override void Listener(string _tag="",Dictionary<string,string> _info=null)
    {
        if (_tag == "PASSTILE")
        {
            Animator doorAnimator = mDoorObject.GetComponent<Animator>(); 
            string doorAniState = mInfoController.GetStringData("DoorAniState");
            // Only an empty or "close" state triggers the animation, so once "open" is saved,
            // later passes do nothing.
            if (doorAniState == string.Empty || doorAniState == "close")
            {
                AudioController.Play("sound_1_29_bathroom_door");
                doorAnimator.SetTrigger("open");
                mInfoController.SetStringData("DoorAniState", "open");
            }
        }
    }
}
