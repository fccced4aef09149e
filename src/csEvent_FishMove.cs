/*
 * Patrols between the x positions of two target objects while keeping its own height. When within
 * 0.1 of the current end, it flips mReturn and fires the matching animator trigger. mReturn false
 * heads to target 0 with Direction[1], and true heads to target 1 with Direction[0]. The player
 * dies only when on the same row index, mCurrentIndex_y, and within 0.25 units.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_FishMove : MonoBehaviour {

	public float mSpeed;		
	public csTileController mTileController;
	public int mCurrentIndex_y;	
	public bool mReturn;
		
	private csCharacterController mCharController;
	private Animator mThisAnimator;	
	
	public List<GameObject> mTarget_Object = new List<GameObject>();
	public bool isPlay = true;
	public List<string> Direction = new List<string>();	
	
	private Vector2 mTargetPos = Vector2.zero;
	private Vector2 mCharPos = Vector2.zero;
	
	void Start()
	{
		mCharController = mTileController.mPlayerObject.GetComponent<csCharacterController>();		
		mThisAnimator = this.gameObject.GetComponentInChildren<Animator>();
		
		if(mReturn == true)
		{
			// Direction needs at least two entries, because both indices are used here and on
			// every turn.
			mThisAnimator.SetTrigger(this.Direction[0]);
		}
		else
		{
			mThisAnimator.SetTrigger(this.Direction[1]);
		}		
	}
	
	void Update()
	{		
		if(isPlay)
		{
			if(mReturn == false)
			{
				mTargetPos = mTarget_Object[0].transform.position;						
			}
			else
			{
				mTargetPos = mTarget_Object[1].transform.position;				
			}
			
			// Overwriting y makes only the targets' x matter, so the fish never changes height.
			mTargetPos.y =  this.gameObject.transform.position.y;
			
			// The player's position is read before the fish moves, so the kill check uses this
			// frame's new fish position against it.
			mCharPos = mTileController.mPlayerObject.transform.position;		
			
			this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, this.mTargetPos, 
				Time.deltaTime * mSpeed);
						
			float targetDistance = Vector2.Distance(this.gameObject.transform.position, this.mTargetPos);
			
			if(targetDistance < 0.1f)
			{					
				// With MoveTowards the fish can land exactly on the end, and flipping here starts
				// the next leg on the following frame.
				mReturn = !this.mReturn;
				
				if(mReturn == true)
				{
					mThisAnimator.SetTrigger(this.Direction[0]);
				}
				else
				{
					mThisAnimator.SetTrigger(this.Direction[1]);
				}				
			}	
			
			// The row match is checked first, so a player on another row is never hit even when
			// the positions overlap within 0.25.
			if(mCurrentIndex_y == mCharController.mCurrentIndex.y)
			{
				float charDistance = Vector2.Distance(this.gameObject.transform.position, mCharPos);
			
				if(charDistance < 0.25f)
				{					
					mCharController.CharacterDie("Default", 0.5f);
				}
			}
		}
	}
}
