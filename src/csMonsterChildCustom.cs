using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 3_5 child: walks (csMonsterNavAni) to the tile the player stood on when it came, then after
/// the player tile by tile; reaching the player's tile tells mListener mTag once.
/// </summary>
public class csMonsterChildCustom : csEventReceiver {

	public csEventReceiver mListener = null;
	public string mTag = string.Empty;
	public csTileInfo mStartTileInfo = null;

	private csMonsterNavAni mNav = null;
	private csCharacterController mCharController = null;

	void Start()
	{
		mNav = gameObject.GetComponent<csMonsterNavAni>();
		mCharController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>().mPlayerObject.GetComponent<csCharacterController>();
		WalkTo(mStartTileInfo);
	}

	private void WalkTo(csTileInfo _tile)
	{
		if(mNav.mStartPosition == _tile.gameObject)
		{
			Caught();
			return;
		}
		mNav.MoveAndShowDirection(new Vector2(_tile.mTileIndexX, _tile.mTileIndexY), "front", this, "ARRIVE");
	}

	private void Caught()
	{
		csEventReceiver listener = mListener;
		string tag = mTag;
		mListener = null;
		mTag = string.Empty;
		if(listener != null)
		{
			listener.Listener(tag);
		}
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		if(_tag == "ARRIVE")
		{
			WalkTo(mCharController.mCurrentPlayerTile.GetComponent<csTileInfo>());
		}
	}
}
