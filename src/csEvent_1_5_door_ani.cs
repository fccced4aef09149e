using UnityEngine;
using System.Collections.Generic;

/*
1-5 떡실 문 애니 이벤트 처리.
*/
public class csEvent_1_5_door_ani : csEventObjectBase
{
	/**
	 * 떡실 문.
	 */
	public GameObject mDoorObject;

	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		// Only PASSTILE is handled, and the base listener is not called.
		if(_tag == "PASSTILE")
		{
			Animator _ani = mDoorObject.GetComponent<Animator>();
			
			string _aniState = mInfoController.GetStringData("DoorAniState");
			// The door closes only when the saved state is "open"; the state is then set to
			// "close" so it closes once.
			if(_aniState == "open")
			{
				// 화분문 소리
				AudioController.Play("sound_1_29_bathroom_door");

				// 애니 동작.
				_ani.SetTrigger("close");
				
				// [근대사100]  DoorAniState  state_close 
				mInfoController.SetStringData("DoorAniState", "close");
			}
		}
	}
}
