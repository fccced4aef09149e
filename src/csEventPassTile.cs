/*
 * Forwards a PASSTILE event to mTileController as mTileMessage with no info, and ignores every
 * other tag.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEventPassTile : csEventReceiver
{
	public csEventReceiver mTileController;
	public string mTileMessage;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void StartCustomEvent()
	{
		if(mTileController != null)
		{
		}
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if(_tag == "PASSTILE")
		{
			// mTileController is not null-checked here, so it must be set before PASSTILE arrives.
			mTileController.Listener(mTileMessage, null);
		}
	}
}
