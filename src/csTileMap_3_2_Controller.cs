/*
 * Runs the floor 3_2 snake event. CustomStart rebuilds the room from stored string flags: shadow
 * style, bush passability, which tile events are locked or act as doors, and leftover broken
 * props. Listener reacts to tagged events, from a locked feeding-room door that can summon the
 * snake after a delay to a two-step capture in which the snake drags the player off and then kills
 * them. CustomUpdate pins the player to the snake while mTaken is set, and OnDisable stops the
 * sounds started here.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_3_2_Controller : csEventTileMapBase
{
	public GameObject		mBushShadowObject;
	public csTileInfo 		mBushShadowTileInfo;
	
	public GameObject 		mSnakeObject;
	public GameObject 		mSnakeBottomObject;
	
	
	public csItemHaveEvent	mTile_11_0_Event;
	
	public csItemHaveEvent	mtile_5_9_Event;
	
	
	public GameObject 		mBrokenSwitch;
	
	public GameObject 		mBrokenFrame;
	
	public GameObject		mSnakeSkin;
	
	public GameObject		mSnakeDown_Target;
	
	
	bool					mSoundLoop;
	/// <summary>
	/// Set on the first capture step; while true, CustomUpdate moves the cached player onto the
	/// snake every frame.
	/// </summary>
	bool					mTaken;
	
	/// <summary>
	/// Cached player controller, filled on the first capture step and read by CustomUpdate.
	/// </summary>
	csCharacterController CharController;
	
	public override void CustomStart ()
	{
		csBGMManager.GetInstance().PlayBGM("BGM_floor_B2_Pal_Zoltan_Illes_The_Forest_of_Honor_and_Venom");
		
		string usedMachete = mInfoController.GetStringData("Used_Item_Machete");
		string usedFeedingKey = mInfoController.GetStringData("Used_Item_FeedingKey");
		
		string usedHammer = mInfoController.GetStringData("Used_Item_Hammer_3_2");
		
		string doorOpenSoundStart = mInfoController.GetStringData("DoorOpenSound_Start");
		
		string fishKey = mInfoController.GetStringData("GETFISHKEY_3_6");
		string lighter = mInfoController.GetStringData("GETLighter_3_7");
		
		
		
		string checkSnake = mInfoController.GetStringData("CreateSnake_3_1");
		if(checkSnake == "Y")
		{
			mtile_5_9_Event.mEventState = "LOCK";
		}
		
		
		// Without the fish key the room gets a plain shadow. With the fish key but no lighter, the
		// snake sound plays and the shadow turns dark red. With both, the shadow stays plain.
		if(fishKey == string.Empty)
		{
			
			mPlayController.SetEnableShadow(true);
		}
		else
		{
			if(lighter == "Y")
			{
				mPlayController.SetEnableShadow(true);
			}
			else
			{
				mSoundLoop = true;
				AudioController.Play("sound_3_109_snake");
				
				mPlayController.SetEnableShadowColor(true, new Color(0.47f,0.0f,0.0f,1.0f));
			}
		}
		
		
		if(usedMachete == "Y")
		{
			
			mBushShadowObject.SetActive(false);
			mBushShadowTileInfo.mEnableMove= true;
		}
		
		
		// Once the feeding key is used, tile 11_0 acts as a door unless the snake has been
		// created. In that case it becomes an event and tile 5_9 is locked.
		if(usedFeedingKey == "Y")
		{
			string check = mInfoController.GetStringData("CreateSnake_3_1");
			if(check == string.Empty)
			{
				mTile_11_0_Event.mEventType = "DOOR";
			}
			else
			{
				AudioController.Play("sound_4_64_maid_c_walk");
				
				mTile_11_0_Event.mEventType = "EVENT";
				
				
				mtile_5_9_Event.mEventState = "LOCK";
			}
		}
		if(usedHammer == "Y")
		{
			
			mBrokenSwitch.SetActive(true);
		}
		
		if(doorOpenSoundStart == "Y")
		{
			mBrokenFrame.SetActive(true);
			mSnakeSkin.SetActive(true);
		}
		
		
	}
	
	void OnDisable()
	{
		if(AudioController.IsPlaying("sound_3_109_snake"))
		{
			AudioController.Stop("sound_3_109_snake");
		}   
		
		if(AudioController.IsPlaying("sound_4_64_maid_c_walk"))
		{
			AudioController.Stop("sound_4_64_maid_c_walk");
		}  
	}
	
	public override void Listener(string _tag = "", Dictionary<string,string> _info = null) 
	{
		
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			
		}
		
		if(_tag == "Stage_Two_Snake")
		{
			string getFeedingRoomKey = mInfoController.GetStringData("GETFeedingRoomKey_3_5");
			
			string checkFeedingKey = mInfoController.GetStringData("Used_Item_FeedingKey");
			// While the feeding key is unused, holding the feeding-room key schedules
			// FeedingKeyUsed. The popup passes this listener and the "Msg" tag, which the Msg
			// branch answers with a second message.
			if(checkFeedingKey == string.Empty)
			{
				AudioController.Play("sound_0_19_door_lock_already");
				if(getFeedingRoomKey == "Y")
				{	
					Invoke("FeedingKeyUsed", 3.5f);
				}
				
				mPlayController.ShowMessagePopup(LO.String("text_1_1_16"), this, "Msg");
				
			}
			else
			{
				AudioController.Play("sound_0_19_door_lock_already");
				
				string check = mInfoController.GetStringData("CreateSnake_3_1");
				if(check == "Y")
				{
					mPlayController.ShowMessagePopup(LO.String("text_1_1_16"), null, "");
				}
			}
		}
		else if(_tag == "Msg")
		{
			mPlayController.ShowMessagePopup(LO.String("text_3_2_9"), null, "");
		}
		
		if(_tag == "Snake_bottom")
		{
			
			string fishKey = mInfoController.GetStringData("GETFISHKEY_3_6");
			if(fishKey == "Y")
			{
				string lighter = mInfoController.GetStringData("GETLighter_3_7");
				if(lighter == string.Empty)
				{
					AudioController.Play("sound_3_72_cobweb");
					
					
					// The bottom snake is aimed at the player before it is shown.
					csEvent_Object_Move eventObjMove = mSnakeBottomObject.GetComponent<csEvent_Object_Move>();
					eventObjMove.mTarget_Char = mPlayController.mPlayerObject;	
					
					mSnakeBottomObject.SetActive(true);
				}
			}
		}
		else if(_tag == "Snake_Down_Ani_2")
		{
			string nextAni = mInfoController.GetStringData("Map_3_2_NextAni");

			// First call: freeze the player, play the down animation, retarget the snake and
			// record the step in Map_3_2_NextAni. Once that flag is "Y", the next call hides the
			// snake and kills the player.
			if(nextAni == string.Empty)
			{
				CharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();				
				CharController.mIsEnable = false;
				
				Animator animator = mSnakeBottomObject.GetComponent<Animator>();
				animator.SetTrigger("down");
				
				
				csEvent_Object_Move eventObjMove = mSnakeBottomObject.GetComponent<csEvent_Object_Move>();
				eventObjMove.mTarget_Char = mSnakeDown_Target;	
				
				mInfoController.SetStringData("Map_3_2_NextAni", "Y");
				
				mTaken =true;
			}
			else
			{
				mSnakeBottomObject.SetActive(false);
				csCharacterController charController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
				charController.mIsEnable = true;
				charController.CharacterDie("Default", 0.5f);				
			}
		}
		
		
	}
	
	public override void CustomUpdate ()
	{
		if(mTaken)
		{
			if(CharController != null)
			{
				CharController.transform.position = mSnakeBottomObject.transform.position;
			}
		}
	}
	
	void FeedingKeyUsed()
	{
		
		string checkFeedingKey = mInfoController.GetStringData("Used_Item_FeedingKey");
		// Checked again after the 3.5 s delay, so the snake appears only if the key still has not
		// been used.
		if(checkFeedingKey == string.Empty)
		{
			AudioController.Play("sound_3_72_cobweb");
			
			mSnakeObject.SetActive(true);
		}
	}
}
