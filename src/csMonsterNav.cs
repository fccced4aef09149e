using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks a chasing monster tile by tile along csTileController paths to the player's tile, finding
/// the way again every mFindPathOffset tiles. MoveToCurrentPos walks it to a tile instead and calls
/// back on arrival; the chase goes on when no further walk is asked for.
/// </summary>
public class csMonsterNav : MonoBehaviour {

	public csTileController mTileController = null;
	// The tile the monster stands on (or last left).
	public GameObject mStartPosition = null;
	public float mSpeed = 1.0f;
	public int mFindPathOffset = 1;
	// "front"/"back"/"left"/"right", or "<dir>_idle" when standing; csMonsterDirection shows it.
	public string mCurrentDirection = "front";

	private csPlayGameController mPlayGameController = null;
	private List<PathNode> mPathContainer = new List<PathNode>();
	private GameObject mNextPosition = null;
	private int mStepCount = 0;
	private bool mIsScriptMove = false;
	private csEventReceiver mListener = null;
	private string mListenerTag = string.Empty;
	private string mLastDirection = "front";

	void Start()
	{
		mPlayGameController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
	}

	void Update()
	{
		if(mNextPosition == null)
		{
			if(!mIsScriptMove && (mPathContainer.Count == 0 || mStepCount >= mFindPathOffset))
			{
				mStepCount = 0;
				GameObject playerTile = mPlayGameController.mPlayerObject.GetComponent<csCharacterController>().mCurrentPlayerTile;
				mTileController.GetFindPath(mStartPosition, playerTile, FindPathNextPosition, this.name);
			}
			if(mPathContainer.Count == 0)
			{
				mCurrentDirection = mLastDirection + "_idle";
				return;
			}
			mNextPosition = mPathContainer[0].mGameObject;
			mPathContainer.RemoveAt(0);
		}

		Vector2 target = mNextPosition.transform.position;
		float dx = target.x - transform.position.x;
		float dy = target.y - transform.position.y;
		if(Mathf.Abs(dx) > Mathf.Abs(dy))
		{
			mLastDirection = dx > 0 ? "right" : "left";
		}
		else if(Mathf.Abs(dx) < Mathf.Abs(dy))
		{
			mLastDirection = dy > 0 ? "back" : "front";
		}
		mCurrentDirection = mLastDirection;

		transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime * mSpeed);
		if(transform.position.x == target.x && transform.position.y == target.y)
		{
			mStartPosition = mNextPosition;
			mNextPosition = null;
			mStepCount++;
			if(mIsScriptMove && mPathContainer.Count == 0)
			{
				// Cleared first, so the callback may start the next walk.
				mIsScriptMove = false;
				csEventReceiver listener = mListener;
				string tag = mListenerTag;
				mListener = null;
				mListenerTag = string.Empty;
				mCurrentDirection = mLastDirection + "_idle";
				if(listener != null)
				{
					listener.Listener(tag, null);
				}
			}
		}
	}

	public void FindPathNextPosition(List<PathNode> _path)
	{
		mPathContainer.Clear();
		// [0] is the tile the walk starts from.
		for(int i = 1; i < _path.Count; i++)
		{
			mPathContainer.Add(_path[i]);
		}
	}

	/// <summary>
	/// Walks to _targetTile (from the tile it is stepping onto, if moving) and calls
	/// _listener.Listener(_tag, null) there; the chase waits meanwhile.
	/// </summary>
	public void MoveToCurrentPos(GameObject _targetTile, csEventReceiver _listener, string _tag)
	{
		mIsScriptMove = true;
		mListener = _listener;
		mListenerTag = _tag;
		GameObject fromTile = mNextPosition != null ? mNextPosition : mStartPosition;
		mTileController.GetFindPath(fromTile, _targetTile, FindPathNextPosition, this.name);
	}
}
