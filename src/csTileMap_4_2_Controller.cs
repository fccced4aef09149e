using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Floor controller of the bear: on the first visit the bear walks away (its animation event sends
/// "Anim_Bear_Done"), freeing the tiles it sat on; 4_4 shows its blood trail afterwards.
/// </summary>
public class csTileMap_4_2_Controller : csEventTileMapBase
{
	public Animator mBearAnimator = null;
	public List<csTileInfo> mTileContainer = new List<csTileInfo>();

	public override void CustomStart()
	{
		base.CustomStart();

		RefreshState();

		string aBearMoved = mInfoController.GetStringData("Event_4_2_Monster_Bear_Moved");
		if (aBearMoved == string.Empty)
		{
			AudioController.Play("sound_4_64_maid_c_walk");
			mBearAnimator.SetTrigger("move");
		}
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "Anim_Bear_Done")
		{
			mInfoController.SetStringData("Event_4_2_Monster_Bear_Moved", "Y");
			RefreshState();
		}
	}

	/// <summary>
	/// The bear and the tiles it holds follow the saved flag.
	/// </summary>
	public void RefreshState()
	{
		string aBearMoved = mInfoController.GetStringData("Event_4_2_Monster_Bear_Moved");
		bool aBearGone = (aBearMoved == "Y");

		mBearAnimator.gameObject.SetActive(!aBearGone);
		for (int i = 0; i < mTileContainer.Count; i++)
		{
			csTileInfo tile = mTileContainer[i];
			tile.mEnableMove = aBearGone;
		}
	}
}
