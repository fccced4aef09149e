/*
 * Listener only forwards to the base class, and StoneDrop shakes the screen by calling
 * ShakeScreen(true) on the play controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_5_dropstone : csEventObjectBase {
	
	public override void CustomStart()
	{
		base.CustomStart();		
	}
	
	public override void Listener(string _tag, Dictionary <string, string> _info)
	{
		base.Listener(_tag, _info);		
	}
	
	public void StoneDrop()
	{
		mPlayController.ShakeScreen(true);
	}
}
