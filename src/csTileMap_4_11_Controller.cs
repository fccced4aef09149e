using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller of the crab hall: the crabs block the hall until the red crab is given to the
/// hole ("Event_4_11_Crab_Crear"), then the hall can be crossed.
/// </summary>
public class csTileMap_4_11_Controller : csEventTileMapBase
{
	public GameObject mCrabObject = null;
	public List<csTileInfo> mTileContainer = new List<csTileInfo>();

	public override void CustomStart()
	{
		base.CustomStart();

		RefreshState();
	}

	public void RefreshState()
	{
		string aCrabClear = mInfoController.GetStringData("Event_4_11_Crab_Crear");
		bool aClear = (aCrabClear == "Y");

		mCrabObject.SetActive(!aClear);
		for (int i = 0; i < mTileContainer.Count; i++)
		{
			csTileInfo tile = mTileContainer[i];
			tile.mEnableMove = aClear;
		}
	}
}
