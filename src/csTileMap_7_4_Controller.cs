/*
 * Scripts a boss cutscene on one tile map as a chain of tagged steps. Each branch of Listener
 * starts a walk, dialogue popup, screen cover or timer and passes the next tag as its callback, so
 * control comes back here when that action ends. On SettingDoneListener, a saved string flag
 * decides whether the whole scene plays or the map jumps straight to its end state. Timed steps
 * use Invoke on the helper methods below, which call Listener again with the next tag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_7_4_Controller : csEventTileMapBase {
	public GameObject mMotherSkullObject;
	/// <summary>
	/// The child objects are shown one at a time by toggling SetActive, in the order Fist, Second,
	/// Third, Third_half, Fourth, then Second again.
	/// </summary>
	public GameObject mChildFist;
	public GameObject mChildSecond;
	public GameObject mChildThird;
	public GameObject mChildThird_half;
	public GameObject mChildFourth;

	/// <summary>
	/// FirstShowSnake shows both monster objects. mMonsterObject needs an Animator because EVENT_16
	/// fires its "second" trigger.
	/// </summary>
	public GameObject mMonsterPicture;
	public GameObject mMonsterObject;
	/// <summary>
	/// Holds the spawned boss; a non-null value makes CreatMonster return without spawning.
	/// </summary>
	public GameObject mMonster;

	public override void CustomStart()
	{
		base.CustomStart();
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		// The flag has three outcomes: empty plays the full scene, "Y" restores the finished
		// state, and any other value does nothing here.
		if(_tag == "SettingDoneListener")
		{
			string endingDangerMode = mInfoController.GetStringData("Event_Ending_Boss_Danger_Mode");
			if(endingDangerMode == string.Empty)
			{
				// The flag is written before the scene plays, so any later SettingDoneListener
				// takes the "Y" branch even if the chain never finished.
				mInfoController.SetStringData("Event_Ending_Boss_Danger_Mode", "Y");
				// The keypad stays off for the whole chain until EVENT_15 turns it back on.
				mPlayController.SettingEnableKeyPad(false);

				csCharacterNav navPlayer = mCharController.GetComponent<csCharacterNav>();
				// Walks the player to tile (7,8) facing UP; arrival calls Listener with EVENT_1.
				navPlayer.MoveAndShowDirection(new Vector2(7,8), "UP", this, "EVENT_1");

				csBGMManager.GetInstance().PlayBGM("BGM_floor_B6_doxent_Psycho_Toy_Piano");

			}
			else if(endingDangerMode == "Y")
			{
				// End state without the cutscene: the children are hidden, the monster object
				// stays off and the boss spawns 1.5 seconds later through CreatMonster.
				mMotherSkullObject.SetActive(true);

				mChildFist.SetActive(false);
				mChildSecond.SetActive(false);
				mChildThird.SetActive(false);
				mChildThird_half.SetActive(false);
				mChildFourth.SetActive(false);

				mMonsterPicture.SetActive(true);

				mMonsterObject.SetActive(false);
				// Invoke finds the method by its string name, so renaming CreatMonster breaks this
				// call at run time, not at compile time.
				Invoke("CreatMonster", 1.5f);

				csBGMManager.GetInstance().PlayBGM("BGM_Beethoven_Ode_To_Joy");

			}
		}
		else if(_tag == "EVENT_1")
		{
			csCharacterEmotionController.ShowEmotionPopUp(csCharacterEmotionController.EmotionType.EmotionExclamation, 
			                                              mCharController.gameObject, 1.0f, 0.3f);

			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_1"), "ari_basic"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_2"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_3"), "ari_basic"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_4"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_5"), "ari_basic"));

			// The tag passed here returns to Listener when the popup calls back. The second value
			// of each entry is the portrait key.
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_2");
		}
		else if(_tag == "EVENT_2")
		{
			csCharacterNav navPlayer = mCharController.GetComponent<csCharacterNav>();
			// A second walk, one tile further to (7,7).
			navPlayer.MoveAndShowDirection(new Vector2(7,7), "UP", this, "EVENT_3");
		}
		else if(_tag == "EVENT_3")
		{
			mMotherSkullObject.SetActive(true);
			AudioController.Play("sound_7_22_teenage_girl_young_lady1");
			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_6"), "i_moresmile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_7"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_8"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_9"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_10"), "ari_upset"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_11"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_12"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_13"), "i_expressionless"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_14"), "ari_basic"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_15"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_16"), "ari_basic"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_17"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_18"), "ari_basic"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_19"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_20"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_21"), "i_smile"));
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_4");
		}
		else if(_tag == "EVENT_4")
		{
			// The player is hidden, and CharacterShowFunc shows it again 0.2 seconds later, facing
			// UP, then calls Listener with EVENT_5 directly.
			mCharController.gameObject.SetActive(false);
			Invoke("CharacterShowFunc", 0.2f);
		}
		else if(_tag == "EVENT_5")
		{
			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_22"), "ari_surprise"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_23"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_24"), "ari_basic"));
			
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_6");
		}
		else if(_tag == "EVENT_6")
		{
			// The cover goes up; EVENT_7 swaps the player and child objects out of sight, then
			// lowers the cover and continues with EVENT_8.
			mPlayController.EnableBlackCoverUnderUI(this, "EVENT_7");
		}
		else if(_tag == "EVENT_7")
		{
			mChildFist.SetActive(false);
			mCharController.gameObject.SetActive(false);

			mChildSecond.SetActive(true);

			mPlayController.DisableBlackCoverUnderUI(this, "EVENT_8");
		}
		else if(_tag == "EVENT_8")
		{
			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_25"), "i_expressionless"));
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_9");
			
			// The swap from Second to Third runs in the same call that opens the popup, not after
			// the popup closes.
			mChildSecond.SetActive(false);
			mChildThird.SetActive(true);
		}
		else if(_tag == "EVENT_9")
		{
			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_26"), "i_expressionless"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_27"), "i_smile"));
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_10");

		}
		else if(_tag == "EVENT_10")
		{
			AudioController.Play("sound_7_24_puk");
			mChildThird.SetActive(false);
			mChildThird_half.SetActive(true);

			// EVENT_11 comes after two timed hops. PushChild runs after 0.5 s and swaps Third_half
			// for Fourth, then ChildStand runs after 1.0 s more, swaps Fourth for Second and fires
			// EVENT_11, 1.5 s in all.
			Invoke("PushChild", 0.5f);
		}
		else if(_tag == "EVENT_11")
		{
			List<ConversationData> conversationList = new List<ConversationData>();
			AudioController.Play("sound_7_22_teenage_girl_young_lady2");
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_28"), "i_expressionless"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_29"), "i_moresmile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_30"), "i_smile"));
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_31"), "i_smile"));
			
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_12");
		}
		else if(_tag == "EVENT_12")
		{
			mPlayController.EnableBlackCoverUnderUI(this, "EVENT_13");
		}
		else if(_tag == "EVENT_13")
		{
			// Under the cover, the child shown by ChildStand is hidden and the player comes back
			// facing UP, as in CharacterShowFunc.
			mChildSecond.SetActive(false);

			mCharController.gameObject.SetActive(true);
			mCharController.mCurrCharDirection = "UP";
			mCharController.SetCharAnimStateCompulsionDirection(string.Empty, string.Empty);

			mPlayController.DisableBlackCoverUnderUI (this, "EVENT_14");
		}
		else if(_tag == "EVENT_14")
		{
			List<ConversationData> conversationList = new List<ConversationData>();
			conversationList.Add(ConversationData.CreateData(LO.String("text_7_4_32"), "i_smile"));
			
			mPlayController.ShowCharacterUserMessagePopup(conversationList, this, "EVENT_15");
		}
		else if(_tag == "EVENT_15")
		{
			mPlayController.SettingEnableKeyPad(true);
			mPlayController.ShowKeyPad();
			// Input returns here. The monster appears 0.5 s later while the timer started with 3
			// runs, and EVENT_16 fires when the timer calls back.
			Invoke("FirstShowSnake", 0.5f);
			mPlayController.ShowTimerUI(3, this, "EVENT_16");
		}
		else if(_tag == "EVENT_16")
		{
			// When the timer ends, shaking stops, the monster animator gets its "second" trigger
			// and the player dies through CharacterDie.
			mPlayController.ShakeScreen(false);
			Animator monsterAnimComponent = mMonsterObject.GetComponent<Animator>();
			monsterAnimComponent.SetTrigger("second");
						
			mCharController.CharacterDie("Default", 0.5f);
			AudioController.Play("sound_7_26_monster_step_backleg");

		}
	}


	public void PushChild()
	{
		mChildThird_half.SetActive(false);
		mChildFourth.SetActive(true);
		Invoke("ChildStand", 1.0f);
	}

	/// <summary>
	/// Only reached through Invoke from EVENT_4; it continues the chain by calling Listener
	/// directly.
	/// </summary>
	public void CharacterShowFunc()
	{
		mCharController.gameObject.SetActive(true);
		mCharController.mCurrCharDirection = "UP";
		mCharController.SetCharAnimStateCompulsionDirection(string.Empty, string.Empty);
		
		Listener("EVENT_5", null);
	}

	public void ChildStand()
	{
		mChildSecond.SetActive(true);
		mChildFourth.SetActive(false);
		
		Listener("EVENT_11", null);
	}

	/// <summary>
	/// Invoked 0.5 s into EVENT_15; plays the monster sound and shows both monster objects.
	/// </summary>
	public void FirstShowSnake()
	{
		AudioController.Play("sound_7_25_sea_fury_monster");
		mMonsterPicture.SetActive(true);
		mMonsterObject.SetActive(true);
	}

	/// <summary>
	/// Spawns the boss prefab under the map container and gives its nav the tile controller and the
	/// player's start tile. It is placed on that tile, and its boss component gets the player
	/// object.
	/// </summary>
	public void CreatMonster()
	{
		if(mMonster != null) return;

		csPlayGameController playGameController = mPlayObject.GetComponent<csPlayGameController>();
		GameObject playerObject = playGameController.mPlayerObject;
		
		mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterBoss_Base");
		mMonster.transform.parent = playGameController.mMapContainer.transform;
		
		csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
		monsterNav.mTileController = gameObject.GetComponent<csTileController>();
		monsterNav.mStartPosition = mCharController.mPlayerStartTile;
		mMonster.transform.position = monsterNav.mStartPosition.transform.position;
		
		csMonsterBossCustom monsterBossCustom = mMonster.GetComponent<csMonsterBossCustom>();
		monsterBossCustom.mPlayerObject = playerObject;
	}
}
