/*
 * Gives the steel plate item once. ACTION checks the GETSTEEL_3_9 flag, AskSteel offers take or
 * nothing, and GetSteel on choice "0" opens tiles, saves the flag, adds and locks the item and
 * hides the plate object. Once the flag is "Y", ACTION shows nothing, so the item cannot be taken
 * twice.
 */
using UnityEngine;
using System.Collections.Generic;
public class csEvent_3_9_steelPlate : csEventObjectBase {

	public GameObject mSteelPlateObject;
	/// <summary>
	/// Tiles that become walkable when the plate is taken.
	/// </summary>
	public List<csTileInfo> mSteelTileInfo = new List<csTileInfo>();

	public csEvent_3_9_steelPlate()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string steelPlate = mInfoController.GetStringData("GETSTEEL_3_9");
			if(steelPlate == string.Empty)
			{
				mPlayController.ShowMessagePopup(LO.String("text_3_9_5"), this, "AskSteel");
			}
		}
		else if (_tag == "AskSteel")
		{

			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_item_get"));
			aList.Add(LO.SysString("sys_event_nothing"));
			mPlayController.ShowActionPopup(aList, this, "GetSteel");
		}
		
		else if (_tag == "GetSteel")
		{
			string result = _info["RESULT"];
			
			//Steel plate Tile Open 
			if(result == "0")
			{
				// Only the first two entries are opened, so the list needs at least two; with
				// fewer, the indexing throws.
				for (int i = 0; i < 2; ++i)
				{
					mSteelTileInfo[i].mEnableMove = true;
				}
				
				//Save
				mInfoController.SetStringData("GETSTEEL_3_9", "Y");
				//Item Count
				mInfoController.AddItemCount("item_3_9_steel_plate", "1");
				//Item Lock
				mInfoController.SetItemDiable("item_3_9_steel_plate");
				
				mSteelPlateObject.SetActive(false);
			}
		}
	}
}
