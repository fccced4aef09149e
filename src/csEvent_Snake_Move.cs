/*
 * Drives a snake in one of three modes chosen by flags. With mMap_3_3 false and mMove_y true, it
 * moves along y, kills the player near it in column 3 or 4, reverses at a lower point and pauses
 * at an upper one. With both flags false, it slides along x until within 0.1 units of the target.
 * With mMap_3_3 true, it goes 1.7 units left or right by mSnakeIndex, returns and deactivates
 * itself.
 */
using UnityEngine;

public class csEvent_Snake_Move : MonoBehaviour {
	
	public GameObject mTarget_Char;
	public bool mMap_3_3 = false;
	public bool mMove_y = false;
	public bool mMap_3_5 = false;
	
	private csCharacterController mCharController;
	
	//3_3
	private bool Onec_ = false;
	[HideInInspector]
	public int mSnakeIndex = -1;
	public bool mChangeSpeed = true;
	private Vector2 mTargetPos = Vector2.zero;
	private Vector2 mStartPos = Vector2.zero;
	
	
	public float mDistance = 1.9f;
	public float mSpeed = 3;
	
	/// <summary>
	/// Setup runs on the first active frame inside Update, not in Start, and is never repeated.
	/// </summary>
	private bool mStart = true;
	
	private bool isPlay = true;
	
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gameObject.activeSelf && isPlay)
		{
			//Start
			if(mStart)
			{
				
				// Hands the target to a csMonster on the same object, if there is one.
				csMonster monster = gameObject.GetComponent<csMonster>();
				if(monster != null)
				{
					monster.mPlayerObject = mTarget_Char;
				}
			
				mStartPos = gameObject.transform.position;
			
				mCharController = mTarget_Char.GetComponent<csCharacterController>();
				// After 3 s the speed becomes 2, in the direction it has then, in the non-3_3 modes.
				// The 3_3 mode sets its own speeds.
				if (mMap_3_3 == false && mChangeSpeed)
					Invoke("SpeedChange", 3f);
			
				mStart = false;
			}
		
			if (mMap_3_3 == false)
			{
				if (mMove_y == true)
				{
					Vector2 CheckPos_Red = new Vector2(1.3f, 0.7f);
					Vector2 CheckPos_White = new Vector2(1.3f, -5f);
						
					Vector2 pos = gameObject.transform.position;
					// Positive speed moves the snake down; negative speed moves it up.
					pos.y -= Time.deltaTime * mSpeed;
					gameObject.transform.position = pos;
				
					float distance = Vector2.Distance(gameObject.transform.position, mTarget_Char.transform.position);
					if (distance < mDistance)
					{
						// Death needs both the distance check and the player's column index 3 or
						// 4.
						if (mCharController.mCurrentIndex.x == 3 || mCharController.mCurrentIndex.x == 4)
						{
							mCharController.CharacterDie("Default", 0.5f);	
						}	
					}
					
					float whiteDistance = Vector2.Distance(gameObject.transform.position, CheckPos_White);
					float redDistance = Vector2.Distance(gameObject.transform.position, CheckPos_Red);
					
					// Reaching the lower point at y -5 reverses the speed, so the snake heads back
					// up.
					if (whiteDistance < 0.1f)
						mSpeed *= -1;
					// Only an upward-moving snake pauses at the upper point. isPlay goes false and
					// the snake sound stops, then ReStartTime resumes after 1.5 s with the
					// direction flipped back down.
					if (redDistance < 0.1f)
					{
						if (mSpeed < 0)
						{
							isPlay = false;
							Invoke("ReStartTime", 1.5f);
								
							if(AudioController.IsPlaying("sound_3_109_snake"))
								AudioController.Stop("sound_3_109_snake");
						}
					}
				}
				else
				{
					float distance = Vector2.Distance(gameObject.transform.position, mTarget_Char.transform.position);
					// The snake stops once within 0.1 units of the target.
					if (distance > 0.1f)
					{
						Vector2 pos = gameObject.transform.position;
						if (mMap_3_5 == false)
						{
							pos.x -= Time.deltaTime * mSpeed;
						}
						else
						{
							// In 3_5 mode the speed is forced to 1.5 every frame and the motion is
							// to the right, so the 2 set by SpeedChange is overwritten.
							mSpeed = 1.5f;
							pos.x += Time.deltaTime * mSpeed;
						}
						gameObject.transform.position = pos;
					}
				}
			}	
			else
			{
				// Runs once per outing: sets a target 1.7 units left for index 0 or right for
				// index 1, speed 2.5, and the start point to return to. Any other index keeps the
				// previous target.
				if (Onec_ == false)
				{
					if (mSnakeIndex == 0)
					{
						mTargetPos = gameObject.transform.position;
						mTargetPos.x -= 1.7f;
					}
					else if (mSnakeIndex == 1)
					{
						mTargetPos = gameObject.transform.position;
						mTargetPos.x += 1.7f;
					}
					mSpeed = 2.5f;
					mStartPos = gameObject.transform.position;
					Onec_ = true;
				}
				
				
				float distance = Vector2.Distance(gameObject.transform.position, mTarget_Char.transform.position);
				if (distance > 0.1f)
				{
					// Distance is measured before the move, so arrival is seen on the frame after
					// the snake comes within 0.1 units.
					float targetDistance = Vector2.Distance(gameObject.transform.position, mTargetPos);
					
					gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, mTargetPos, Time.deltaTime * mSpeed);
					
					// On arrival the target becomes the start point at speed 1. When the start is
					// reached too, the snake deactivates and clears the once flag, so the next
					// activation sets up a new outing.
					if (targetDistance < 0.1f)
					{
						mTargetPos = mStartPos;
						mSpeed = 1f;
						
						float startDistance = Vector2.Distance(gameObject.transform.position, mStartPos);
						if (startDistance < 0.1f)
						{
							gameObject.SetActive(false);
							Onec_ = false;
						}
					}
				}
			}
		}
	}
	
	
	void SpeedChange()
	{
		// Keeps the direction sign: -3 becomes -2 and 3 becomes 2.
		mSpeed = mSpeed < 0 ? -2f : 2f;
	}
	
	/// <summary>
	/// Ends the pause at the upper point by flipping the speed back to downward and restarting the
	/// loop sound.
	/// </summary>
	void ReStartTime()
	{
		isPlay = true;
		mSpeed *= -1;
		AudioController.Play("sound_3_109_snake");
	}
}
