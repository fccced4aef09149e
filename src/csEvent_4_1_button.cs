/*
 * Lets the player press button mButtonIndex, 2 by default, of a shared csTileMap_4_Common
 * controller. ACTION shows already-pressed text, or it leads through a push-or-nothing popup to
 * EVENT_3. EVENT_3 calls TryToButtonIndex and shows a success or failure sound and message. The
 * button object is hidden while the controller reports it pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_1_button : csEventObjectBase {

	public csTileMap_4_Common mSubTileController;
	
	public GameObject mButtonObject;
	/// <summary>
	/// Passed to every controller query, so it must match this button's slot there.
	/// </summary>
	public int mButtonIndex = 2;

	public csEvent_4_1_button()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
		RefreshButtonObject();
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		if (_tag == "ACTION")
		{
			if (mSubTileController.IsButtonPressed(mButtonIndex) == false)
				this.mPlayController.ShowMessagePopup(LO.String("text_4_1_4"), this, "EVENT_2");
			else
				this.mPlayController.ShowMessagePopup(LO.String("text_4_1_6"), this, "EVENT_1");
		}
		
		else if (_tag == "EVENT_1")
		{
		}
		
		else if (_tag == "EVENT_2")
		{
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_push"));
			aList.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(aList, this, "EVENT_3");
		}
		
		else if (_tag == "EVENT_3")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				AudioController.Play("sound_3_106_Button_Push");
				// The first-press and later-press paths share the success outcome; only the
				// failure text differs, text_4_1_7 versus text_4_1_8.
				if (mSubTileController.IsButtonFirstPressed(mButtonIndex) == true)
				{
					if (mSubTileController.TryToButtonIndex(mButtonIndex) == true)
					{
						AudioController.Play("sound_3_107_cooler");
						this.mPlayController.ShowMessagePopup(LO.String("text_4_1_5"), this, "EVENT_1");	
					}
					else
					{
						AudioController.Play("sound_4_102_WarpDown");
						this.mPlayController.ShowMessagePopup(LO.String("text_4_1_7"), this, "EVENT_1");		
					}
				}
				else
				{
					if (mSubTileController.TryToButtonIndex(mButtonIndex) == true)
					{
						AudioController.Play("sound_3_107_cooler");
						this.mPlayController.ShowMessagePopup(LO.String("text_4_1_5"), this, "EVENT_1");	
					}
					else
					{
						AudioController.Play("sound_4_102_WarpDown");
						this.mPlayController.ShowMessagePopup(LO.String("text_4_1_8"), this, "EVENT_1");		
					}					
				}
			}
		}
		// Runs after every tag, so the visible state always reflects the controller.
		RefreshButtonObject();
	}
	
	public void RefreshButtonObject()
	{
		if (mSubTileController.IsButtonPressed(mButtonIndex) == true)
			mButtonObject.SetActive(false);
		else
			mButtonObject.SetActive(true);
	}
}
