using UnityEngine;
using System.Collections.Generic;

/*
1_4 변기 이벤트.
*/
public class csEvent_1_4_toilet_bowl : csEventObjectBase
{
	/**
	 * 변기 오브젝트.
	 */
	public GameObject mToiletBowlObject;

	/**
	 * 애 죽었니.
	 */
	private bool mCharDie;

	// init.
	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			string _key = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
			// An empty flag means the bell has not been used yet, so the toilet just plays its
			// faucet line.
			if(_key == string.Empty)
			{
				// 아마 열쇠를 먹어도 주인공 방 다른 사물과 동일한 반응이므로 수정한다.
				AudioController.Play("sound_1_84_Toilet_Faucet");
				mPlayController.ShowMessagePopup(LO.String("text_1_4_6"));
			}
			else if(_key == "Y")
			{
				// After the bell is used, the toilet object is shown and the death follows 0.2 s
				// later.
				mToiletBowlObject.SetActive(true);

				Invoke("CharDie", 0.2f);
			}
		}
	}

	/**
	 * 캐릭터 죽음.
	 */
	private void CharDie()
	{
		// Setting this flag starts the per-frame squash in CustomUpdate.
		mCharDie = true;

		AudioController.Play("sound_1_26_cg");

		// die foot print.
		csCharacterController _character = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		_character.CharacterDie("Default", 0.5f);
	}

	/**
	 * 캐릭터 세로 축소.
	 */
	public override void CustomUpdate()
	{
		// Scale y drops 0.1 every frame, so from 1.0 it reaches 0 after 10 frames and stays there.
		if(mCharDie)
		{
			Vector2 _scanle = mPlayController.mPlayerObject.transform.localScale;
			_scanle.y -= 0.1f;
			if(_scanle.y < 0f)
				_scanle.y = 0f;
			mPlayController.mPlayerObject.transform.localScale = _scanle;
		}
	}
}
