using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller of the icicles: every push of the 4_3 button drops the next icicle still
/// hanging (type 1, 2, then 3); when its fall ends (animation event "ICE_Drop_typeN") it lies
/// broken on the floor for good.
/// </summary>
public class csTileMap_4_3_Controller : csEventTileMapBase
{
	public Animator mIceAnimator = null;
	public GameObject mBrokenIceObject1 = null;
	public GameObject mBrokenIceObject2 = null;
	public GameObject mBrokenIceObject3 = null;

	// Icicles dropped during this visit, their fall not ended yet included.
	public int mDropCount = 0;

	public override void CustomStart()
	{
		base.CustomStart();

		mDropCount = 0;
		for (int i = 1; i <= 3; i++)
		{
			if (mInfoController.GetStringData("Event_4_3_ICE_Drop_type" + i) == "Y")
			{
				mDropCount = i;
			}
		}
		mIceAnimator.SetTrigger("default_" + mDropCount);

		RefreshIceState();
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "TryIceDrop")
		{
			if (mDropCount < 3)
			{
				mDropCount++;
				AudioController.Play("sound_4_107_ice_cracking");
				mIceAnimator.SetTrigger("drop_" + mDropCount);
			}
		}
		else if (_tag == "ICE_Drop_type1" || _tag == "ICE_Drop_type2" || _tag == "ICE_Drop_type3")
		{
			mInfoController.SetStringData("Event_4_3_" + _tag, "Y");
			AudioController.Play("sound_2_79_crash_glass");
			mPlayController.ShakeScreen(true);
			RefreshIceState();
		}
	}

	public void RefreshIceState()
	{
		mBrokenIceObject1.SetActive(mInfoController.GetStringData("Event_4_3_ICE_Drop_type1") == "Y");
		mBrokenIceObject2.SetActive(mInfoController.GetStringData("Event_4_3_ICE_Drop_type2") == "Y");
		mBrokenIceObject3.SetActive(mInfoController.GetStringData("Event_4_3_ICE_Drop_type3") == "Y");
	}
}
