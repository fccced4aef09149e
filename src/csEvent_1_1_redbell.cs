using UnityEngine;
using System.Collections.Generic;

/*
1-1 빨간 종 이벤트 처리.
*/
public class csEvent_1_1_redbell : csEventObjectBase
{
	/**
	 * 벨 game object.
	 */
	public GameObject mBellObject;

	/**
	 * 빨간 종 game object.
	 */
	public GameObject mRedBellObject;


	/**
	 * 타일 4-17 이벤트 참조.
	 */
	public csItemHaveEvent mTile_4_17_event;

	/**
	 * 타일 4-22 이벤트 참조.
	 */
	public csItemHaveEvent mTile_4_22_event;

	/**
	 * 캐릭터 이동 참조.
	 */
	private csCharacterNav mCharNav;

	/**
	 * 캐릭터 에니메이션 신.
	 */
	private csCharacterController mCharController;

	// init.
	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		// The base listener runs first for every tag, so shared handling happens before any branch
		// below.
		base.Listener(_tag, _info);

		if(_tag == "ACTION")
		{
			string _completionKey = mInfoController.GetStringData("PROLOGUECOMPLETION");
			// The mop hint is shown only after the prologue is complete and only while the mop has
			// not yet been used here.
			if(_completionKey == "Y")
			{
				string _usedItemKey = mInfoController.GetStringData("USEDITEMMOP");
				if(_usedItemKey == string.Empty)
				{
					// 종소리가 나는 걸레 아이템을 사용하라는 대사.
					mPlayController.ShowMessagePopup(LO.String("text_1_1_28"));
				}
			}
		}
		else if(_tag == "ITEMUSE")
		{
			// ITEMUSE is expected to carry an ITEM entry; indexing a missing key throws
			// KeyNotFoundException.
			string _itemId = _info["ITEM"];

			// 아이템별 정보 처리.
			if(_itemId == "item_1_5_mop_stick")
			{
				// 아이템 갯수 삭감.
				mInfoController.SubItemCount(_itemId, "1");
				// This flag, not the item count, is what IsCurrentItemUsed reads, so the bell only
				// breaks after it is set.
				mInfoController.SetStringData("UsedKeyCheck_" + _itemId, "Y");
			}

			// 빨간 종 삭감.
			if(IsCurrentItemUsed())
			{
				// 에러 경고음 종료.
				if(AudioController.IsPlaying("sound_1_08_nuke_alert_tone"))
				{
					// The alert tone is stopped only when it is playing, so the stop is skipped
					// once the bell is already gone.
					AudioController.Stop("sound_1_08_nuke_alert_tone");
				}
				
				// 평화로운 브금으로 변경.
				csBGMManager.GetInstance().PlayBGM ("BGM_floor_1_Kevin_MacLeod_Night_Music");

				// 벨 깨지는 효과음.
				AudioController.Play("sound_2_51_broken_glass");

				// 벨과 빨간 종 끄기.
				mBellObject.SetActive(false);
				// Both objects are hidden together, so the bell and red bell never show apart
				// after use.
				mRedBellObject.SetActive(false);

				// 상태 저장.
				mInfoController.SetStringData("USEDITEMMOP", "Y");

				// 이벤트에 관련된 감시자 플레그 및 다른 이벤트 상태를 릭을 체크할래.
				mTile_4_17_event.mEventState = "LOCK";
				// Locking both tiles as plain events keeps them from reacting to items once the
				// bell is broken.
				mTile_4_17_event.mEventType = "EVENT";
				
				mTile_4_22_event.mEventState = "LOCK";
				mTile_4_22_event.mEventType = "EVENT";


				// danger door.
				mInfoController.SetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK", "Y");

				// 위험한 느낌의 대사.
				Listener("STAGEONELASTANI");

				// 도어락 사운드.
				AudioController.Play("sound_0_18_door_lock");
			}
		}
		else if(_tag == "STAGEONELASTANI")
		{
			// Starts the closing chain: STAGEONELASTANI, then DORYDORY, CharRight, CharLeft,
			// STAGEONELASTANI1, 3, 4 and 5, then ShowMessage.
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_30"), this, "DORYDORY", "2");
		}
		else if(_tag == "DORYDORY")
		{
			mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayController.mPlayerObject, 0.3f);

			mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
			mPlayController.HideKeyPad();
			// Setting a direction, applying it, then resetting to Default turns the character in
			// place without leaving a pending move input.
			mCharController.mInputString = "LEFT";
			mCharController.mCurrCharDirection = "LEFT";
			mCharController.SetCharAnimStateDirection();
			mCharController.mInputString = "Default";
			mCharController.mCurrCharDirection = "Default";
			// The look-around runs on timers: right after 0.5 s, then left after another 0.5 s.
			Invoke("CharRight", 0.5f);
		}
		else if(_tag == "STAGEONELASTANI1")
		{
			mPlayController.HideKeyPad();
			mCharNav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
			// Walks to tile (6, 6) facing left, then calls back with STAGEONELASTANI3 when it
			// arrives.
			mCharNav.MoveAndShowDirection(new Vector2(6f, 6f), "LEFT", this, "STAGEONELASTANI3");
		}
		else if(_tag == "STAGEONELASTANI3")
		{
			mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_34"), this, "STAGEONELASTANI4", "2");
		}
		else if(_tag == "STAGEONELASTANI4")
		{
			// 빨간 종에 설치된 폭발 폭탄에 대한 문자. 원래는 묶어야하지만 개행 처리가 안되는 문제로 3번에 나누어 표시된다.
			mPlayController.ShowMessagePopup(LO.String("text_1_1_35"), this, "STAGEONELASTANI5");
		}
		else if(_tag == "STAGEONELASTANI5")
		{
			mPlayController.HideKeyPad();
			
			// The keypad is hidden first, and the last line appears after a 1 s pause.
			Invoke("ShowMessage", 1f);
		}
	}

	/**
	 * ari 안심 시키는 대사.
	 */
	private void ShowMessage()
	{
		mPlayController.ShowCharacterMessagePopup(LO.String("text_1_1_36"), "ari_basic", null);

		// RedBell_OK is written only at the very end of the chain, after the final line is shown.
		mInfoController.SetStringData("RedBell_OK", "Y");
	}

	/**
	 * 오른쪽으로 방향 전환.
	 */
	private void CharRight()
	{
		// Each timed step hides the keypad again so the player cannot move during the scripted
		// turns.
		mPlayController.HideKeyPad();
		
		// 커스텀 방향 설정.
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mCharController.mInputString = "RIGHT";
		mCharController.mCurrCharDirection = "RIGHT";
		mCharController.SetCharAnimStateDirection();
		
		// 되돌림.
		mCharController.mInputString = "Default";
		mCharController.mCurrCharDirection = "Default";
		Invoke("CharLeft", 0.5f);
	}
	
	/**
	 * 다시 좌측으로 방향 전환.
	 */
	private void CharLeft()
	{
		mPlayController.HideKeyPad();

		// 커스텀 방향 설정.
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		mCharController.mInputString = "LEFT";
		mCharController.mCurrCharDirection = "LEFT";
		mCharController.SetCharAnimStateDirection();
		
		// 되돌림.
		mCharController.mInputString = "Default";
		mCharController.mCurrCharDirection = "Default";

		// The message callback continues the chain with STAGEONELASTANI1.
		mPlayController.ShowCenterMessageSingle(LO.String("text_1_1_32"), this, "STAGEONELASTANI1", "2");
		mPlayController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionExclamation, 1f, mPlayController.mPlayerObject, 0.3f);
	}

	/**
	 * 아이템을 사용했는지.
	 */
	private bool IsCurrentItemUsed()
	{
		// Only the exact value "Y" counts as used; an empty or other value returns false.
		string _usedStr = mInfoController.GetStringData("UsedKeyCheck_item_1_5_mop_stick");
		if(_usedStr == "Y")
		{
			return true;
		}

		return false;
	}
}
