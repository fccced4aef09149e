/*
 * Kills the player at a hull breach. ACTION plays a sound and a message, EVENT_1 offers confirm or
 * nothing, and choice "0" starts death mode, calls CharacterDie and disables the character. Update
 * then pulls the player toward this object at 10 units per second and shrinks it each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_11_deathHall : csEventObjectBase {

	public bool mIsPlayerDeadMode = false;
	public csCharacterController mCharController;
	
	public csEvent_4_11_deathHall()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
		// Cached at start because Update uses it every frame in death mode.
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);
		if (_tag == "ACTION")
		{
			AudioController.Play("sound_4_122_hull_breach");
			this.mPlayController.ShowMessagePopup(LO.String("text_4_11_19"), this, "EVENT_1");
		}
		else if(_tag == "EVENT_1")
		{
			
			List<string> aList = new List<string>();
			aList.Add(LO.SysString("sys_event_confirmation"));
			aList.Add(LO.SysString("sys_event_nothing"));
			this.mPlayController.ShowActionPopup(aList, this, "EVENT_2");
		}
		else if(_tag == "EVENT_2")
		{
			string result = _info["RESULT"];
			// Only the first choice kills. Choosing nothing ends the exchange.
			if (result == "0")
			{
				mIsPlayerDeadMode = true;
				mCharController.CharacterDie("default", 1.5f);
				mCharController.mIsEnable = false;
			}
		}
	}
	
	void Update()
	{
		if (mIsPlayerDeadMode == true)
		{
			//캐릭터가 위치를 향해 이동 
			mCharController.transform.position = Vector2.MoveTowards(mCharController.transform.position, transform.position, Time.deltaTime * 10.0f);
			// Shrinks by frame count, using the x component for every axis: three frames give 0.8
			// × 0.8 × 0.8 = 0.512 of the start size.
			mCharController.transform.localScale = new Vector3(mCharController.transform.localScale.x * 0.8f, mCharController.transform.localScale.x * 0.8f, mCharController.transform.localScale.x * 0.8f);
		}
	}
}
