/*
 * Moves this object toward a target character every frame while mStart_Ani is true, at a speed
 * chosen by mMapIndex_. Index 8 sends the object back to its start position, hides it, and sends
 * STING to the tile controller once it is within 0.1 units. Index 2 sends Snake_Down_Ani_2 when it
 * gets that close, and any other index just follows the target.
 */
using UnityEngine;
using SmartLocalization;

public class csEvent_Object_Move : MonoBehaviour 
{
	public bool mStart_Ani;
	
	public GameObject mTarget_Char;
	
	public csEventTileMapBase mTileController;
	
	public int mMapIndex_ = -1;
	
	Vector3 mStartPos = Vector3.zero;

	float mCharSpeed = 2f;
	float mStingSpeed = 4f;
	float mSnakeSpeed = 3f;
	// Use this for initialization
	void Start () 
	{
		// The start position is captured once, here, and index 8 uses it to reset the object after
		// reaching the target.
		mStartPos = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( mStart_Ani )
		{
			if( mMapIndex_ == 8 ) // STING
			{
				// MoveTowards never overshoots the target, and each step is deltaTime times speed;
				// for example, 0.02 s × 4 gives 0.08 units per frame.
				this.gameObject.transform.position = Vector2.MoveTowards( this.gameObject.transform.position,mTarget_Char.transform.position, Time.deltaTime * mStingSpeed );
				float distance = Vector2.Distance( this.gameObject.transform.position, mTarget_Char.transform.position);
				if( distance <= 0.1f )
				{
					this.gameObject.transform.position = mStartPos;
					this.gameObject.SetActive( false );
					mTileController.Listener("STING");
				}
			}
			else if(mMapIndex_ == 2 )
			{
				this.gameObject.transform.position = Vector2.MoveTowards( this.gameObject.transform.position,mTarget_Char.transform.position, Time.deltaTime * mSnakeSpeed );
				float distance = Vector2.Distance( this.gameObject.transform.position, mTarget_Char.transform.position);
				if( distance <= 0.1f )
				{
					// Unlike the STING case, the object is neither reset nor hidden here.
					mTileController.Listener("Snake_Down_Ani_2");
				}
			}
			else
			{
				this.gameObject.transform.position = Vector2.MoveTowards( this.gameObject.transform.position,mTarget_Char.transform.position, Time.deltaTime * mCharSpeed );
			}
		}
	}
}
