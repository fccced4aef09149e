/*
 * Punishes moving too far without stopping on map 5_1. Each Update compares the player's tile
 * index with a baseline that moves only while the player is idle. Once the gap reaches 2 while
 * mIsPlayerMove is below 20, the monster eye hides, the keypad hides, and CharDie runs 0.5 s
 * later. CharDie points the camera at the eye. The camera then calls back
 * "Camera_Target_Changed_1", which starts a size change, and its "CameraSizeChanged" callback
 * shakes the screen and kills the player. mTileController must be set before the first Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEvent_Map_5_1_CharMoveSpeed : csEventReceiver
{
	public csTileMap_5_1_Controller mTileController;
	public GameObject mMonsterEye;
	public bool isUpdate = true;
	
	private GameObject mTrackingCam;
	private csCameraTracking mTrackingCom;
	private Camera mCarmera;
	private csCharacterController mCharController;
	
	private Vector2 mCurrentPosIndex = Vector2.zero;
	private Vector2 mAgoPosIndex = Vector2.zero;	
		
	void Start()
	{
		// A GameObject named "TrackingCameraBase" must exist when Start runs, or the next line
		// throws.
		this.mTrackingCam = GameObject.Find("TrackingCameraBase");
		this.mTrackingCom = this.mTrackingCam.GetComponent<csCameraTracking>();
		this.mCarmera = this.mTrackingCam.GetComponentInChildren<Camera>();		
	}
	
	void Update()
	{
		if(isUpdate)
		{
			// The player controller is fetched on the first update, and both indices start at the
			// player's current tile, so the first frame sees no movement.
			if ( this.mCharController == null )
			{
				this.mCharController = mTileController.mPlayController.mPlayerObject.GetComponent<csCharacterController>();
				this.mCurrentPosIndex = mCharController.mCurrentIndex;
				this.mAgoPosIndex = this.mCurrentPosIndex;
			}
			
			this.mCurrentPosIndex = mCharController.mCurrentIndex;
			
			if ( this.mCharController.mIsPlayerMove < 20 && this.mAgoPosIndex != this.mCurrentPosIndex )
			{			
				// This is straight-line distance in tile units. A move from (3,4) to (5,4) gives 2
				// and triggers the death, while a diagonal step from (3,4) to (4,5) gives about
				// 1.41 and does not.
				float distance = Vector2.Distance(mAgoPosIndex, mCurrentPosIndex);
				
				if(distance >= 2)
				{					
					AudioController.Play("sound_5_83_dragon_scream");
					mMonsterEye.SetActive(false);
					mTileController.mPlayController.HideKeyPad();
										
					Invoke ("CharDie", 0.5f);
					// The death is scheduled once; the check stays off until the map is loaded again.
					isUpdate = false;
				}
				
				if(mCharController.mCurrentCharState == "UP_idle" ||
				   mCharController.mCurrentCharState == "DOWN_idle" ||
				   mCharController.mCurrentCharState == "LEFT_idle" ||
				   mCharController.mCurrentCharState == "RIGHT_idle")
				{
					// The baseline moves only when the player is idle, so a steady walk piles up
					// distance until it reaches 2.
					this.mAgoPosIndex = mCurrentPosIndex;
				}				
			}
		}
	}
	
	public void CharDie()
	{
		// The eye is hidden again here if still active, so it is off before the camera turns to
		// it.
		if(mMonsterEye.activeSelf)
			mMonsterEye.SetActive(false);
		
		AudioController.Play("sound_1_06_sting");
						
		csCameraTracking cameraTracking = mTileController.mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
		// The camera result comes back through Listener with the given tag, which is what drives
		// the next step.
		cameraTracking.ChangeTarget(mMonsterEye,
				20.0f, this, "Camera_Target_Changed_1");
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "Camera_Target_Changed_1")
		{
			csCameraTracking cameraTracking = mTileController.mPlayController.mPlayerCamera.GetComponent<csCameraTracking>();
			cameraTracking.ChangeCameraSize(0.4f, 4f, this, "CameraSizeChanged");
		}
		else if(_tag == "CameraSizeChanged")
		{
			// The screen shakes just before the death call, the last link in the camera callback
			// chain.
			mTileController.mPlayController.ShakeScreen(false);
						
			mCharController.CharacterDie("Default", 0.5f);
		}
	}
}
