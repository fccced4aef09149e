using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One of the three skulls of 2_6. Each ACTION turns it to its next face; when all three show
/// their right face the desk opens, the skulls laugh and the monster comes.
/// </summary>
public class csEvent_2_6_skull : csEventObjectBase
{
	public Animator mSkullAnimator;
	public csTileMap_2_6_Controller mTileController;

	// Faces 0..3; mCorrectIndex is set per skull.
	public int mCorrectIndex = 0;
	public int mCurrentIndex = 0;

	public csEvent_2_6_skull()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();

		// An opened desk keeps the skulls on their right faces.
		if (mInfoController.GetStringData("Event_2_6_desk_Open") == "Y")
		{
			mCurrentIndex = mCorrectIndex;
		}
		mSkullAnimator.SetTrigger("face_" + mCurrentIndex);
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		if (_tag == "ACTION")
		{
			// Once the desk is open the skulls stay as they are.
			if (mInfoController.GetStringData("Event_2_6_desk_Open") == "Y")
			{
				return;
			}

			AudioController.Play("sound_2_42_pick_up_set_down");
			mCurrentIndex = (mCurrentIndex + 1) % 4;
			mSkullAnimator.SetTrigger("face_" + mCurrentIndex);

			if (mTileController.CheckSkullSuccess() == true)
			{
				mInfoController.SetStringData("Event_2_6_desk_Open", "Y");
				AudioController.Play("sound_0_17_door_lock_open");
				mTileController.RefreshDeskState();
				mTileController.StartTimerWaitMonster();
			}
		}
	}

	public bool IsCorrect()
	{
		return mCurrentIndex == mCorrectIndex;
	}
}
