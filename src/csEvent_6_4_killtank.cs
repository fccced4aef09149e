/*
 * Kills the player at the tank once "Event_6_9_Clear_Queen_Light" holds any value. ACTION shows
 * text_6_4_8, and its EVENT_1 callback starts the death, disables the character and sets
 * mIsPlayerDeadMode. From then on, Update pulls the player toward mBlackHall and shrinks them
 * every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_6_4_killtank : csEventObjectBase {
	
	public bool mIsPlayerDeadMode;
	public csCharacterController mCharController;
	public GameObject mBlackHall;
	
	public override void CustomStart()
	{
		base.CustomStart();
		
		// The player's controller is fetched once here, so mPlayController.mPlayerObject must
		// already exist when CustomStart runs.
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}
	
	public override void Listener(string _tag = "", Dictionary <string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			string t_pic_light = mInfoController.GetStringData(
			"Event_6_9_Clear_Queen_Light");
					
			if(t_pic_light == string.Empty)
			{
				mPlayController.ShowMessagePopup(LO.String(
						"text_6_4_4"), this, "EVENT_NOTHING");
			}
			else
			{			
				mPlayController.ShowMessagePopup(LO.String(
						"text_6_4_8"), this, "EVENT_1");
			}
		}
		else if(_tag == "EVENT_1")
		{
			// Nothing in this class clears the flag, so the pull and shrink continue every frame
			// after this.
			mIsPlayerDeadMode = true;
			mCharController.CharacterDie("default", 1.5f);
			mCharController.mIsEnable = false;
		}
	}
	
	void Update()
	{
		if(mIsPlayerDeadMode)
		{
			// MoveTowards moves at most 10 units per second, and the position never passes the
			// hole's position.
			mCharController.transform.position = Vector2.MoveTowards(mCharController.transform.position,
					mBlackHall.transform.position, Time.deltaTime * 10.0f);
			
			// All three axes are taken from x, so the scale becomes uniform and drops by 0.8 per
			// frame, e.g. 1 → 0.8 → 0.64. The shrink rate therefore depends on frame rate, not
			// elapsed time.
			mCharController.transform.localScale = new Vector3(
					mCharController.transform.localScale.x * 0.8f,
					mCharController.transform.localScale.x * 0.8f,
					mCharController.transform.localScale.x * 0.8f
				);
		}
	}
}
