/*
 * Moves a crab back and forth between two fixed points. At each end it turns, fires the matching
 * animator trigger and pauses, for 2 s when mIndex_ is 0 and 1 s otherwise. SpeedUp then resumes
 * it faster. mReturn true heads to point 0 with Direction[0], and false heads to point 1 with
 * Direction[1]. While moving, it kills the player within 0.3 units.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_crabMove : MonoBehaviour {

	public float mSpeed;
	public bool mReturn;
	public csTileMap_5_9_Controller mTileController;
	
	private csCharacterController mCharController;
	private Animator mThisAnimator;	
	
	/// <summary>
	/// These are world positions, and at least two are required, because indices 0 and 1 are read
	/// every frame.
	/// </summary>
	public List<Vector2> mTargetPosList = new List<Vector2>();
	public bool isPlay = true;
	public List<string> Direction = new List<string>();	
	public int mIndex_ = -1;
	
	private Vector2 mTargetPos = Vector2.zero;
	private Vector2 mCharPos = Vector2.zero;
	
	void Start()
	{
		mCharController = mTileController.mPlayController.mPlayerObject.GetComponent<csCharacterController>();		
		mThisAnimator = this.gameObject.GetComponentInChildren<Animator>();
		
		if(mReturn == true)
		{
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
			mCharPos = mTileController.mPlayController.mPlayerObject.transform.position;		
			
			if(mReturn == true)
			{				
				mTargetPos = mTargetPosList[0];
			}
			else
			{				
				mTargetPos = mTargetPosList[1];
			}
			
			this.gameObject.transform.position = Vector2.MoveTowards(this.gameObject.transform.position, this.mTargetPos, 
				Time.deltaTime * mSpeed);
						
			float targetDistance = Vector2.Distance(this.gameObject.transform.position, this.mTargetPos);
			
			if(targetDistance < 0.1f)
			{					
				mReturn = !this.mReturn;
				
				if(mReturn == true)
				{
					mThisAnimator.SetTrigger(this.Direction[0]);
				}
				else
				{
					mThisAnimator.SetTrigger(this.Direction[1]);
				}			
				
				// Pausing also stops the kill check below, because that check sits inside isPlay.
				isPlay = false;
				
				if(mIndex_ == 0)
				{
					Invoke("SpeedUp", 2.0f);
				}
				else
				{
					Invoke("SpeedUp", 1.0f);
				}
			}
			
			float charDistance = Vector2.Distance(this.gameObject.transform.position, mCharPos);
			
			if(charDistance < 0.3f)
			{					
				mCharController.CharacterDie("Default", 0.5f);
			}
		}
	}
	
	void SpeedUp()
	{
		// Speed rises by 0.25 per leg until it is no longer below 2.5. From 1.0 it reaches 2.5
		// after six legs, while a start of 2.4 would end at 2.65.
		if(mSpeed < 2.5f)
			mSpeed += 0.25f;			
		
		string legsDoll = mTileController.mInfoController.GetStringData("Get_Item_LegsDoll_5_9");		
		// The legs-doll flag from csEvent_5_9_legsDoll overrides the gradual rise, fixing the
		// speed at 3.0 from the next pause on.
		if(legsDoll == "Y")
		{
			mSpeed = 3.0f;
		}
		
		isPlay = true;
	}
}
