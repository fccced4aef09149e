/*
 * Runs an inspect-then-confirm exchange for four objects; index 0 leads to a doll part guarded by
 * a trap. For index 0, ACTION asks only while Get_Item_BodyDoll_5_8 is empty. A RESULT of "0" in
 * Check then depends on Used_Item_Spring: "Y" leads through AskGet to Get, which saves the flag,
 * adds item_5_7_doll_body and appends to DollCount. Any other value tints the screen, shakes it
 * and kills the player. Indices 1 to 3 share one description and show their stored follow-up
 * centred.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_8_anything : csEventObjectBase
{
	public int mIndex_num = -1;

	private string mTagMessage = string.Empty;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			if (this.mIndex_num == 0)
			{
				string getBodyDoll = this.mInfoController.GetStringData("Get_Item_BodyDoll_5_8");
				if (getBodyDoll == string.Empty)
				{
					AudioController.Play("sound_5_96_acclivity_jellyfish");
					this.mPlayController.ShowMessagePopup(LO.String("text_5_7_6"), this, "Ask_Check");
					// Index 0 takes its own path in Check and never reads mTagMessage.
					this.mTagMessage = string.Empty;
				}
			}
			else if (this.mIndex_num == 1)
			{
				AudioController.Play("sound_6_07_bone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_7_10";
			}
			else if (this.mIndex_num == 2)
			{
				AudioController.Play("sound_6_07_bone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_7_11";
			}
			else if (this.mIndex_num == 3)
			{
				AudioController.Play("sound_6_07_bone");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_2"), this, "Ask_Check");
				this.mTagMessage = "text_5_7_12";
			}
		}
		else if (_tag == "Ask_Check")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_confirmation"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "Check");
		}
		else if (_tag == "Check")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				if (this.mIndex_num == 0)
				{
					// Used_Item_Spring is set by csEvent_5_8_musicbox when item_5_3_spring is
					// used. Until then, confirming here is fatal instead of offering the part.
					string usedSpring = this.mInfoController.GetStringData("Used_Item_Spring");
					if (usedSpring == "Y")
					{
						this.mPlayController.ShowMessagePopup(LO.String("text_5_7_3"), this, "AskGet");
					}
					else
					{
						// Color(0.5, 0, 0, 1) is an opaque red at half intensity.
						this.mPlayController.SetEnableShadowColor(true, new Color(0.5f, 0f, 0f, 1f));
						this.mPlayController.ShakeScreen(false);
						this.mPlayController.mPlayerObject.GetComponent<csCharacterController>().CharacterDie("Default", 0.5f);
					}
				}
				else
				{
					this.mPlayController.ShowCenterMessageSingle(LO.String(this.mTagMessage), this, string.Empty, "1");
				}
			}
		}
		else if (_tag == "AskGet")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_item_get"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "Get");
		}
		else if (_tag == "Get")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.mInfoController.SetStringData("Get_Item_BodyDoll_5_8", "Y");
				this.mInfoController.AddItemCount("item_5_7_doll_body", "1");
				this.mInfoController.SetItemDiable("item_5_7_doll_body");
				string dollCount = this.mInfoController.GetStringData("DollCount");
				dollCount += "Y";
				this.mInfoController.SetStringData("DollCount", dollCount);
			}
		}
	}
}
