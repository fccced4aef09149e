/*
 * Makes an enemy trail the player tile by tile. Start places it at mStartPos and takes the
 * player's current tile as its target. Update moves it toward that target only after the player
 * has left that tile, then switches to the player's new tile once within 0.1 units. The x or y
 * change between the last two target tiles picks an animator trigger, the idle variant while the
 * player's input string is "Default".
 */
using UnityEngine;

public class csEvent_FollowEnemy : MonoBehaviour {
	
	public csEventTileMapBase mTileController;
	public Vector2 mStartPos = Vector2.zero;
	
	//Character
	private csCharacterController mCharController;
	private GameObject mCharCurrtTile;
	private Vector2 mCharCurrTile_Pos = Vector2.zero;
	private Vector2 mCharAgoTile_Pos = Vector2.zero;
	
	
	//Snake
	private float mSpeed = 1.5f;
	private Animator mAnimator;
	
	void Start () 
	{
		gameObject.transform.position = mStartPos;
		mCharController = mTileController.mCharController;
		//Target
		mCharCurrtTile = mCharController.mCurrentPlayerTile;
		mCharCurrTile_Pos = mCharCurrtTile.transform.position;
		mCharAgoTile_Pos = mCharCurrTile_Pos;
		mAnimator = gameObject.GetComponent<Animator>();
	}
	

	void Update () 
	{
		// The enemy stays still while the player stands on the target tile; it moves at mSpeed,
		// 1.5 units per second.
		if(mCharCurrtTile != mCharController.mCurrentPlayerTile)
		{
			gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, mCharCurrtTile.transform.position, Time.deltaTime * mSpeed);
			float dis = Vector2.Distance(gameObject.transform.position, mCharCurrtTile.transform.position);
			if(dis < 0.1f)
			{
				// The reached tile becomes the previous one before the new target is taken, so the
				// direction below compares the last two targets: from (2,1) to (3,1) gives right.
				if(mCharAgoTile_Pos != mCharCurrTile_Pos)
				{
					mCharAgoTile_Pos = mCharCurrTile_Pos;
				}
				
				mCharCurrtTile = mCharController.mCurrentPlayerTile;
				mCharCurrTile_Pos = mCharCurrtTile.transform.position;
			}
		}
		
		
		//ANI 
		if (mCharCurrTile_Pos.x > mCharAgoTile_Pos.x)
		{
			if (mCharController.mInputString == "Default")
			{
				mAnimator.SetTrigger("right_idle");
			}
			else
			{
				mAnimator.SetTrigger("right");
			}
		}
		else if (mCharCurrTile_Pos.x < mCharAgoTile_Pos.x)
		{
			if (mCharController.mInputString == "Default")
			{
				mAnimator.SetTrigger("left_idle");
			}
			else
			{
				mAnimator.SetTrigger("left");
			}
		}
		
		else if (mCharCurrTile_Pos.y > mCharAgoTile_Pos.y)
		{
			if (mCharController.mInputString == "Default")
			{
				mAnimator.SetTrigger("back_idle");
			}
			else
			{
				mAnimator.SetTrigger("back");
			}
		}
		
		else if (mCharCurrTile_Pos.y < mCharAgoTile_Pos.y)
		{
			if (mCharController.mInputString == "Default")
			{
				mAnimator.SetTrigger("fornt_idle");
			}
			else
			{
				mAnimator.SetTrigger("front");
			}
		}
	}
}
