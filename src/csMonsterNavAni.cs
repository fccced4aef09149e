/*
 * Walks a character tile by tile along a path requested from csTileController and drives its
 * Animator from the movement direction. MoveAndShowDirection stores the goal, the final facing and
 * an optional listener, then asks for a path. The callback FindPathNextPosition queues every node
 * after the first and starts movement. Update steers toward each node, choosing an animation from
 * the larger axis of the remaining offset, and takes the next node on arrival. When the queue is
 * empty it sets the idle facing, sets mStartPosition to the goal tile and notifies the listener
 * once.
 */
using UnityEngine;
using System.Collections.Generic;


public class csMonsterNavAni : MonoBehaviour
{
	public csTileController mTileController = null;
	public GameObject mStartPosition = null;
	public csPlayGameController mPlayGameController = null;
	public GameObject mNextPosition = null;
	public List<PathNode> mTempPathContainer = new List<PathNode>();
	public Vector2 mMoveToPos = Vector2.zero;
	public float mSpeed = 1.5f;
	public string mCurrentDirection = "front";
	public Vector2 mTargetPos = Vector2.zero;
	bool mIsCalPath = false;
	bool mIsMove = false;
	
	public string mListenerTag = string.Empty;
	public string mResultDirection = "back";
	public csEventReceiver mListener = null;
	public Vector2 mResultVector = Vector2.zero;
	public string mLastestDirection = "front";
	public Animator mAnimator = null;

	void Start () 
	{		
		mPlayGameController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
	}
	
	void Update () 
	{	
		if(mIsMove == false)
			return;

		// Vector2.zero serves as the no-target marker, so steering is skipped while it is set.
		if(mMoveToPos.Equals(Vector2.zero) != true)
		{
			transform.position = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * mSpeed);

			float dx = mMoveToPos.x - transform.position.x;
			float dy = mMoveToPos.y - transform.position.y;
			
			string direction = string.Empty;
			
			// When |dx| equals |dy|, direction stays empty and SetCharAnimState ignores it, so the
			// previous animation is kept.
			if(Mathf.Abs(dx) > Mathf.Abs(dy))
			{
				if(dx > 0)
				{
					direction = "right";
				}
				else
				{
					direction = "left";
				}
			}
			else if(Mathf.Abs(dx) < Mathf.Abs(dy))
			{
				if(dy > 0)
				{
					direction = "back";
				}
				else
				{
					direction = "front";
				}
			}

			SetCharAnimState(direction);
		}
		
		// MoveTowards places the object exactly on the target once it is within one step, so exact
		// float equality detects arrival.
		if(transform.position.x == mMoveToPos.x)
		{
			if(transform.position.y == mMoveToPos.y)
			{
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
					if(mResultDirection != string.Empty)
					{
						SetCharAnimState(mResultDirection + "_idle");
					}

					mStartPosition = mTileController.GetGameObjectIndex((int)mResultVector.x, (int)mResultVector.y);
					if(mListener != null)
					{
						// Listener and tag are cleared before the call, so a listener that starts
						// a new move does not have its settings wiped out.
						csEventReceiver listener = mListener;
						string tag = mListenerTag;
						mListener = null;
						mListenerTag = string.Empty;
						listener.Listener(tag, null);
					}
				}
			}
		}
	}

	public void FindPathNextPosition(List<PathNode> _path)
	{
		mIsCalPath = false;

		mTempPathContainer.Clear();

		for(int i = 0; i < _path.Count; i++)
		{
			if(i == 0)
				continue;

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

	public void MoveAndShowDirection(Vector2 _pos, string _diection, csEventReceiver _listener = null, string _tag = "")
	{
		mResultVector = _pos;
		mResultDirection = _diection;
		mListener = _listener;
		mListenerTag = _tag;

		GameObject target = mTileController.GetGameObjectIndex((int)_pos.x, (int)_pos.y);
		mTileController.GetFindPath(mStartPosition, target, FindPathNextPosition, this.name);
		mIsCalPath = true;
	}

	// Config StartPosition 
	public void SetStartPositionTile(GameObject _startTile)
	{
		mStartPosition = _startTile;
	}

	public void SetCharAnimState(string _state)
	{
		// Equal or empty states are ignored, so the trigger fires only when the state changes.
		if(mCurrentDirection == _state || _state == string.Empty)
			return;

		mCurrentDirection = _state;
		mAnimator.SetTrigger(mCurrentDirection);
	}

}
