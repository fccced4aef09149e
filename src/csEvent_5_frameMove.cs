/*
 * Moves its object around a list of target objects on a timer. Each cycle waits 1 s, triggers
 * "shake", then 0.3 s later jumps to the next target, triggers "default" and schedules the next
 * cycle. Every step rechecks isPlay, so clearing it stops the loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_5_frameMove : MonoBehaviour {
	
	public csTileMap_5_6_Controller mTileController;
	private Animator mThisAnimator;
	private int mMoveIndex;
	private int mCurrentIndex;	
	
	public List<GameObject> mTargetObjectList = new List<GameObject>();	
	public bool isPlay = true;	
	
	void Start()
	{
		mThisAnimator = this.gameObject.GetComponentInChildren<Animator>();
		
		CallFrameMove();
	}
	
	void Update()
	{
		
	}
	
	public void CallFrameMove()
	{
		if(isPlay)
			Invoke ("AnimatorChange", 1.0f);
	}
	
	void AnimatorChange()
	{
		if(isPlay)
		{
			mThisAnimator.SetTrigger("shake");
			Invoke ("FrameMove", 0.3f);
		}
	}
	
	void FrameMove()
	{		
		if(isPlay)
		{
			// The index wraps at 4, so only the first four list entries are visited, in the order
			// 0, 1, 2, 3, 0.
			if(mMoveIndex == 4)
				mMoveIndex = 0;				
			this.gameObject.transform.position = mTargetObjectList[mMoveIndex].transform.position;
			
			mThisAnimator.SetTrigger("default");
			CallFrameMove();
			
			// mCurrentIndex is the position just reached, while mMoveIndex already points at the
			// next one. Both stay 0 until the first move.
			mCurrentIndex = mMoveIndex;
			mMoveIndex++;
		}
	}
	
	public int GetMoveIndex()
	{
		return mCurrentIndex;
	}
}
