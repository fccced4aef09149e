using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floor controller for the ancient fish's nest: taking its egg wakes the fish, which kills the
/// player. The egg stays taken (its flags are saved before).
/// </summary>
public class csTileMap_6_10_Controller : csEventTileMapBase
{
	public GameObject mMonsterObject;

	public override void CustomStart()
	{
		base.CustomStart();

		CheckCurrentHaveSight();

		mMonsterObject.SetActive(false);
	}

	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		base.Listener(_tag, _info);

		if (_tag == "SettingDoneListener")
		{
			csBGMManager.GetInstance().PlayBGM("BGM_floor_B5_qubodup_space_alien_ambience");
		}
	}

	/// <summary>
	/// Input stops, the fish rises with a scream and a hard shake, and 1 s later it kills.
	/// </summary>
	public void GetEggPlayerKill()
	{
		mPlayController.SettingEnableKeyPad(false);
		mPlayController.HideKeyPad();

		AudioController.Play("sound_5_83_dragon_scream");
		mMonsterObject.SetActive(true);
		mPlayController.ShakeScreen(false);

		Invoke("PlayerKill", 1.0f);
	}

	void PlayerKill()
	{
		mCharController.CharacterDie("Default", 0.5f);
	}

	public void CheckCurrentHaveSight()
	{
		string queenLight = mInfoController.GetStringData("Event_6_9_Clear_Queen_Light");

		// 이미 가지고 있는지 체크
		string itemCount = mInfoController.ItemCount("item_6_9_anglerfish_lamp");
		if (int.Parse(itemCount) > 0 || queenLight != string.Empty)
		{
			mPlayController.SetEnableShadow(false);
			return;
		}

		// 어두운 것 표현
		mPlayController.SetEnableShadow(true);
	}
}
