/*
 * Runs a music box that starts working once a spring is put in. ACTION shows one of two
 * descriptions, depending on whether Used_Item_Spring is empty or "Y". Using item_5_3_spring
 * consumes one, saves UsedKeyCheck_item_5_3_spring and Used_Item_Spring, and shows a message. It
 * then switches the background music and fires the default trigger on every animator in mMonAnim.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_8_musicbox : csEventObjectBase
{
	public List<Animator> mMonAnim = new List<Animator>();

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			// csEvent_5_8_anything also reads this flag to decide whether taking the doll body is
			// fatal.
			string usedSpring = this.mInfoController.GetStringData("Used_Item_Spring");
			if (usedSpring == string.Empty)
			{
				AudioController.Play("sound_5_97_nivea_box2");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_7_8"), this, string.Empty);
			}
			else if (usedSpring == "Y")
			{
				AudioController.Play("sound_5_97_nivea_box2");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_7_9"), this, string.Empty);
			}
		}
		if (_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if (item == "item_5_3_spring")
			{
				AudioController.Play("sound_5_81_music_box_recovery");
				this.mInfoController.SubItemCount(item, "1");
				// Building the key from item gives UsedKeyCheck_item_5_3_spring.
				this.mInfoController.SetStringData("UsedKeyCheck_" + item, "Y");
				this.mInfoController.SetStringData("Used_Item_Spring", "Y");
				this.mPlayController.ShowMessagePopup(LO.String("text_5_7_1"), null, string.Empty);
				csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_Renich_Rola_Z_music_box");
				for (int i = 0; i < this.mMonAnim.Count; i++)
				{
					this.mMonAnim[i].SetTrigger("default");
				}
			}
		}
	}
}
