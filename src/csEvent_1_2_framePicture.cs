using UnityEngine;
using System.Collections.Generic;

/*
1_2 액자 그림 이벤트.
첫 스테이지 시작후 본 경우.
*/
public class csEvent_1_2_framePicture : csEventObjectBase
{
	/**
	 * 적 그림.
	 */
	public GameObject mPictureEnemy;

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
			string _key = mInfoController.GetStringData("STAGEONESTART");
			string _fishMonsterCreate = mInfoController.GetStringData("CREATE_FISH_MONSTER");

			// 액자 소리.
			AudioController.Play("sound_1_31_frame");

			// 진행 단계에 따라 이벤트 다름.
			if(_fishMonsterCreate == "N")
			{
				mPlayController.ShowMessagePopup(LO.String("text_1_2_9"));
			}
			else if(_key == "Y")
			{
				// 웃음 소리.
				AudioController.Play("sound_2_16_laugh");

				// 그림을 보라는 다른 캐릭터 대사.
				mPlayController.ShowMessagePopup(LO.String("text_1_2_7"), this, "CHARTODIE");
			}
			else
			{
				// 평범한 액자.
				mPlayController.ShowMessagePopup(LO.String("text_1_2_4"));
			}
		}
		else if(_tag == "CHARTODIE")
		{
			// cd 삐 컷 씬.
			AudioController.Play("sound_1_26_cg");

			// The enemy picture is shown before the death call so it is visible as the character
			// dies.
			mPictureEnemy.SetActive(true);
			
			csCharacterController _character = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			// Only the stage-start branch reaches CHARTODIE, so only that path kills the player.
			_character.CharacterDie("Default", 0.5f);
		}
	}
}
