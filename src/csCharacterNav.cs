/*
 * Walks a character tile by tile to a destination and then leaves it facing a chosen direction.
 * MoveAndShowDirection stores the destination, the final facing and an optional listener, then
 * asks the tile controller for a path from the player's current tile, passing FindPathNextPosition
 * to receive the nodes. FindPathNextPosition queues the nodes and starts the movement. Each frame,
 * Update steps toward the current node and sets the walk animation. On reaching the last node it
 * sets the idle animation, writes the final direction and tile into the character controller, and
 * notifies the listener once.
 */
using UnityEngine;
using System.Collections.Generic;

public class csCharacterNav : MonoBehaviour {

	public csTileController mTileController = null;
	public GameObject mStartPosition = null;
	public GameObject mNextPosition = null;
    public csPlayGameController mPlayGameController = null;
	public csCharacterController mPlayerController = null;		
	public List<PathNode> mTempPathContainer = new List<PathNode>();
	/// <summary>
	/// Vector2.zero stands for "no current target"; Update neither moves nor turns while it holds.
	/// </summary>
	public Vector2 mMoveToPos = Vector2.zero;
	public float mSpeed = 1;
	public string mCurrentDirection = "front";
	public Vector2 mTargetPos = Vector2.zero;
	private bool mIsCalPath = false;
	private bool mIsMove;
	public csEventReceiver mListener = null;
	public Animator mAnimator = null;
	public string mListenerTag = string.Empty;
	// for end path
	public string mResultDirection = "UP";
	/// <summary>
	/// Grid index of the destination tile; both parts are cast to int for tile lookups.
	/// </summary>
	public Vector2 mResultVector = Vector2.zero;
	// Use this for initialization
	void Start () 
	{
	   mPlayGameController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
	   mPlayerController = this.gameObject.GetComponent<csCharacterController>();
	   mAnimator = mPlayerController.mPlayerAnimator;
	}

	// Update is called once per frame
	void Update ()
	{
		
		if(!mIsMove)
		{
			return;
		}
		
		if(!mMoveToPos.Equals(Vector2.zero))
		{
			transform.position = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * mSpeed);
			float distanceX = mMoveToPos.x - transform.position.x;
			float distanceY = mMoveToPos.y - transform.position.y;
			string newDirection = string.Empty;
			// The larger axis picks the walk direction. For example, a remaining offset of (0.3,
			// -0.1) gives "RIGHT". Equal magnitudes, including zero on arrival, leave the string
			// empty, so SetCharAnimState keeps the previous trigger.
			if(Mathf.Abs(distanceX) > Mathf.Abs(distanceY))
			{
				if(distanceX > 0)
				{
					newDirection = "RIGHT";
				}
				else if(distanceX < 0)
				{
					newDirection = "LEFT";
				}
			}
			else if(Mathf.Abs(distanceX) < Mathf.Abs(distanceY))
			{
				if(distanceY > 0)
				{
					newDirection = "UP";
				}
				else if(distanceY < 0)
				{
					newDirection = "DOWN";
				}
			}
			
			SetCharAnimState(newDirection);
		}
		
		// Exact comparison works because MoveTowards returns the target itself once the remaining
		// distance is within one step.
		if(transform.position.x == mMoveToPos.x)
		{
			if(transform.position.y == mMoveToPos.y)
			{
				// The target is cleared first so that an empty queue leaves no target behind.
				mMoveToPos = Vector2.zero;
				mStartPosition = mNextPosition;
				if(mTempPathContainer.Count > 0)
				{
					mNextPosition = mTempPathContainer[0].mGameObject;
					mMoveToPos = mNextPosition.transform.position;
					mTempPathContainer.RemoveAt(0);
				}
				else 
				{ 
					mIsMove = false;
					// The result direction plus "_idle" names the idle trigger, so "UP" becomes
					// "UP_idle".
					string idleState = mResultDirection + "_idle";
					SetCharAnimState(idleState);
					mPlayerController.mCharacterDirection = mResultDirection;
					mPlayerController.mCurrCharDirection = mResultDirection;
					mPlayerController.mCurrentCharState = idleState;
					mPlayerController.mCurrentIndex = mResultVector;
					mPlayerController.mCurrentPlayerTile = mTileController.GetGameObjectIndex((int)mResultVector.x, (int)mResultVector.y);
					if(mListener != null)
					{
						mListener.Listener(mListenerTag, null);
						// The listener is cleared after the call, so it fires once per move
						// request.
						mListener = null;
						mListenerTag = string.Empty;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Node 0 is dropped and the rest are queued. The first queued node becomes the target at once.
	/// With fewer than two nodes no target is set and mIsMove keeps its old value.
	/// </summary>
	public void FindPathNextPosition(List<PathNode> _path)
	{
        mIsCalPath = false;
        mTempPathContainer.Clear();
        for (int i = 0; i < _path.Count; i++)
        {
            if(i == 0)continue;
            mTempPathContainer.Add(_path[i]);
        }
		if(mTempPathContainer.Count > 0)
		{
			mNextPosition = mTempPathContainer[0].mGameObject;
			mMoveToPos = mNextPosition.transform.position;
			mTempPathContainer.RemoveAt(0);
			mIsMove = true;
		}		
	}

	public void MoveAndShowDirection (Vector2 _pos, string _diection,csEventReceiver _listener = null, string _tag = "")
	{
        // The end data is stored before the path request because FindPathNextPosition and Update
        // read it when the path finishes.
        mResultVector = _pos;
		mResultDirection = _diection;
		mListener = _listener;
		mListenerTag = _tag;
		GameObject tempEndGo = mTileController.GetGameObjectIndex((int)_pos.x, (int)_pos.y);
		mStartPosition = mPlayerController.mCurrentPlayerTile;
		mTileController.GetFindPath(mStartPosition, tempEndGo, FindPathNextPosition, this.name);
		mIsCalPath = true;
	}

	public void SetCharAnimState(string _state)
	{
	   // Repeated or empty states are skipped so that a trigger fires only on a change.
	   // mCurrentDirection holds the last trigger name, including idle names.
	   if(mCurrentDirection == _state || _state == string.Empty)
	   {
	      return;
	   }
	 
	   mCurrentDirection = _state;
	   mAnimator.SetTrigger(mCurrentDirection);
	} 
}
