/*
 * Handles a spot where a key item can be taken and a trap can follow. The saved flag
 * Get_Item_TailKey_5_2 picks the route: empty leads through Ask_Check, Check and AskGet to taking
 * the item, while "Y" leads through Ask_Die straight to the trap. Taking the item saves the flag,
 * adds the item and schedules MonsterHand one second later. MonsterHand kills the player only if
 * they still stand on tile (2, 14); it then shows the hand object and sets the tile controller's
 * mIsPlayerDeadMode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_2_tailKey : csEventObjectBase
{
	public csTileMap_5_2_Controller mTileController;

	public GameObject mHandMonObject;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			// Any saved value other than empty or "Y" makes ACTION show nothing.
			string getTailKey = this.mInfoController.GetStringData("Get_Item_TailKey_5_2");
			if (getTailKey == string.Empty)
			{
				AudioController.Play("sound_4_122_hull_breach");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_19"), this, "Ask_Check");
			}
			else if (getTailKey == "Y")
			{
				AudioController.Play("sound_4_122_hull_breach");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_19"), this, "Ask_Die");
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
				this.mPlayController.ShowMessagePopup(LO.String("text_5_2_18"), this, "AskGet");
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
				this.mInfoController.SetStringData("Get_Item_TailKey_5_2", "Y");
				this.mInfoController.AddItemCount("item_5_2_key_body", "1");
				this.mInfoController.SetItemDiable("item_5_2_key_body");
				// Invoke finds the method by its name, so renaming MonsterHand stops it from
				// running. Because the tile check runs one second later, a player who has left
				// tile (2, 14) by then is not harmed.
				base.Invoke("MonsterHand", 1f);
			}
		}
		else if (_tag == "CharDie")
		{
			this.mPlayController.mPlayerObject.GetComponent<csCharacterController>().CharacterDie("Default", 0.5f);
		}
		else if (_tag == "Ask_Die")
		{
			List<string> list = new List<string>();
			list.Add(LO.SysString("sys_event_confirmation"));
			list.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(list, this, "GetAfterDie");
		}
		else if (_tag == "GetAfterDie")
		{
			string result = _info["RESULT"];
			if (result == "0")
			{
				this.MonsterHand();
			}
		}
	}

	private void MonsterHand()
	{
		csCharacterController character = this.mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		Vector2 trapIndex = new Vector2(2f, 14f);
		// Unity's Vector2 == allows tiny float differences, so an mCurrentIndex that is very close
		// to (2, 14) still matches.
		if (trapIndex == character.mCurrentIndex)
		{
			AudioController.Play("sound_1_26_cg");
			this.mHandMonObject.SetActive(true);
			character.CharacterDie("Default", 1.5f);
			this.mTileController.mIsPlayerDeadMode = true;
		}
	}
}
