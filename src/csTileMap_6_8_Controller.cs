using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Floor controller for the flower puzzle: when every flower shows its right colour,
/// "Event_6_8_Corrected" is saved and the nontruma egg appears. Taking the egg wakes the monster,
/// whose kill animation ends the player.
/// </summary>
public class csTileMap_6_8_Controller : csEventTileMapBase
{
	public csEvent_6_8_egg mEggTile;
	public GameObject mMonsterObject;

	// Right colour of each flower, by the flower's mIndex.
	public List<string> mCorrectColorList = new List<string>();

	// Colour each flower shows now, by its mIndex.
	private Dictionary<int, string> mFlowerColorContainer = new Dictionary<int, string>();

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
		else if (_tag == "MonsterKillDone")
		{
			mCharController.CharacterDie("Default", 0.5f);
		}
	}

	public void ChangeFlowerColor(int _flowerIndex, string _color)
	{
		mFlowerColorContainer[_flowerIndex] = _color;

		string corrected = mInfoController.GetStringData("Event_6_8_Corrected");
		if (corrected == "Y")
		{
			return;
		}

		// Every flower must show its own colour now; one not yet touched still shows "default".
		for (int i = 0; i < mCorrectColorList.Count; i++)
		{
			if (!mFlowerColorContainer.ContainsKey(i) || mFlowerColorContainer[i] != mCorrectColorList[i])
			{
				return;
			}
		}

		mInfoController.SetStringData("Event_6_8_Corrected", "Y");
		AudioController.Play("sound_0_17_door_lock_open");
		mEggTile.RefreshState();
	}

	/// <summary>
	/// The egg is already in the bag: input stops and the monster plays its kill animation, whose
	/// end comes back as "MonsterKillDone" (csEvent_6_8_monster).
	/// </summary>
	public void GettingItemEgg()
	{
		mPlayController.SettingEnableKeyPad(false);
		mPlayController.HideKeyPad();

		AudioController.Play("sound_5_83_dragon_scream");
		mMonsterObject.SetActive(true);
		mMonsterObject.GetComponentInChildren<Animator>().SetTrigger("kill");
		mPlayController.ShakeScreen(false);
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
