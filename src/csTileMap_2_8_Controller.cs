using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller for the screen that plays the tape of 2_9: the movie ends by dropping the
/// hammer. The blood writings show once the wire and the hammer are taken.
/// </summary>
public class csTileMap_2_8_Controller : csEventTileMapBase
{
	public Animator mScreenAnimator = null;
	public GameObject mHammerObject = null;
	public GameObject mBloodTextObject1 = null;
	public GameObject mBloodTextObject2 = null;

	public override void CustomStart()
	{
		base.CustomStart();

		// The movie plays on the first visit after the tape was played on 2_9; its animation
		// event "HammerDrop" ends it.
		string aMovieDone = mInfoController.GetStringData("MovieAnimationDone");
		string aTapeUsed = mInfoController.GetStringData("item_2_6_tape_used");
		if (aMovieDone == "Y")
		{
			mScreenAnimator.SetTrigger("done");
		}
		else if (aTapeUsed == "Y")
		{
			mScreenAnimator.SetTrigger("play");
		}
		else
		{
			mScreenAnimator.SetTrigger("default");
		}

		RefreshHammerTile();

		mBloodTextObject1.SetActive(!mInfoController.ItemEnableGetState("item_2_8_electric_wire"));
		mBloodTextObject2.SetActive(!mInfoController.ItemEnableGetState("item_2_8_hammer"));
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "HammerDrop")
		{
			mInfoController.SetStringData("MovieAnimationDone", "Y");
			RefreshHammerTile();
		}
	}

	/// <summary>
	/// The hammer lies on its tile from the end of the movie until it is taken.
	/// </summary>
	public void RefreshHammerTile()
	{
		string aMovieDone = mInfoController.GetStringData("MovieAnimationDone");
		bool aHammer = mInfoController.ItemEnableGetState("item_2_8_hammer");
		mHammerObject.SetActive(aMovieDone == "Y" && aHammer);
	}

	public void ShowBloodTextType1()
	{
		AudioController.Play("sound_1_10_Bloody");
		mBloodTextObject1.SetActive(true);
	}

	public void ShowBloodTextType2()
	{
		AudioController.Play("sound_1_10_Bloody");
		mBloodTextObject2.SetActive(true);
	}
}
