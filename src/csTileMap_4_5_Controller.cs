using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller of the herring and the knife; the locked door opens for good once the line is
/// cut ("Event_4_5_First_Clear").
/// </summary>
public class csTileMap_4_5_Controller : csEventTileMapBase
{
	public GameObject mHerringObject = null;
	public GameObject mKnifeObject = null;
	public csItemHaveEvent mLockDoorTile = null;

	public override void CustomStart()
	{
		base.CustomStart();

		RefreshGetItemState();

		string aLineCut = mInfoController.GetStringData("Event_4_5_First_Clear");
		if (aLineCut == "Y")
		{
			mLockDoorTile.mEventState = "UNLOCK";
		}
		else
		{
			mLockDoorTile.mEventState = "LOCK";
		}
	}

	/// <summary>
	/// Each pickup shows until it is taken.
	/// </summary>
	public void RefreshGetItemState()
	{
		mHerringObject.SetActive(mInfoController.ItemEnableGetState("item_4_5_herring"));
		mKnifeObject.SetActive(mInfoController.ItemEnableGetState("item_4_5_sashimi_Knife"));
	}
}
