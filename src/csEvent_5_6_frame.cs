/*
 * Describes a frame by mMapIndex and lets the player use item_5_1_poison_knife on it once per map
 * index. The knife is accepted while Used_Poison_5_<mMapIndex> is empty. It plays a scream, shows
 * a centred message and, after 0.2 seconds, runs Effect_, which shows the blood objects, hides the
 * standing one and saves the flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_6_frame : csEventObjectBase
{
	public GameObject mBloodEffect;

	public GameObject mBloodMon;

	public GameObject mStandMon;

	public int mMapIndex = -1;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if (_tag == "ACTION")
		{
			AudioController.Play("sound_1_31_frame");
			// Only map indices 7, 8 and 9 have a description; any other value plays the sound
			// alone.
			if (this.mMapIndex == 7)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_5_6"), null, string.Empty);
			}
			else if (this.mMapIndex == 8)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_7_14"), null, string.Empty);
			}
			else if (this.mMapIndex == 9)
			{
				this.mPlayController.ShowMessagePopup(LO.String("text_5_6_7"), null, string.Empty);
			}
		}
		if (_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if (item == "item_5_1_poison_knife")
			{
				// The key is built from mMapIndex, so a frame with index 8 reads Used_Poison_5_8
				// and each index keeps its own flag.
				string usedPoison = this.mInfoController.GetStringData("Used_Poison_5_" + this.mMapIndex.ToString());
				if (usedPoison == string.Empty)
				{
					AudioController.Play("sound_5_99_girl_scream_1");
					this.mPlayController.ShowCenterMessageSingle(LO.String("text_5_5_19"), this, string.Empty, "2");
					base.Invoke("Effect_", 0.2f);
				}
			}
		}
	}

	private void Effect_()
	{
		this.mBloodEffect.SetActive(true);
		// The flag is saved only when Effect_ runs, not when the knife is used. A second knife use
		// within those 0.2 seconds would therefore still find it empty.
		this.mInfoController.SetStringData("Used_Poison_5_" + this.mMapIndex.ToString(), "Y");
		this.mBloodMon.SetActive(true);
		this.mStandMon.SetActive(false);
	}
}
