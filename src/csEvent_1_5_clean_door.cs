using UnityEngine;
using System.Collections.Generic;

/*
1-5 떡실 문 이벤트 처리.
*/
public class csEvent_1_5_clean_door : csEventObjectBase
{
	/**
	 * 떡실 문.
	 */
	public GameObject mCleanDoorobject;

	/**
	 * 맵 스크립트.
	 */
	public csTileMap_1_5_Controller mTileController;

	public override void CustomStart()
	{
		// super.
		base.CustomStart();
	}

	// 이벤트 리스너.
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
		// The base listener is not called here, so any base handling is skipped for this door.
		if(_tag == "ACTION")
		{
			// 291513 20150622 고정관념 열쇠를 두 가지로 나누어 걸레와 함께 획득한 물건으로 대체한다.
			string _usedItemKey = mInfoController.GetStringData("USEDITEMCLEANKEY");
			// The locked line is shown until the cleaning key is used on this door.
			if(_usedItemKey == string.Empty)
			{
				// 문고리. 도로록 잠겨..... 
				mPlayController.ShowMessagePopup(LO.String("text_1_1_16"));
			}
		}
		// This is a separate if, not else if, so the ACTION branch above and this ITEMUSE chain
		// are checked on their own.
		if(_tag == "ITEMUSE")
		{
			string _itemId = _info["ITEM"];

			// 아이템별 정보 처리.
			if(_itemId == "item_1_6_cleaning_tool_case_key")
			{
				// 아이템 갯수 삭감.
				mInfoController.SubItemCount(_itemId, "1");
				mInfoController.SetStringData("UsedKeyCheck_" + _itemId, "Y");
			}

			// Opening depends on the persistent used flag, so using another item after the key
			// still reopens the path.
			if(IsCurrentItemUsed())
			{
				csTileInfo _tileInfo = base.gameObject.GetComponent<csTileInfo>();
				// The tile becomes walkable as soon as the key is used, before the door animation.
				_tileInfo.mEnableMove = true;

				Animator _ani = mCleanDoorobject.GetComponent<Animator>();
				
				string _key = mInfoController.GetStringData("Map_1_5_Door");
				// The empty check keeps the open trigger from firing again once Map_1_5_Door is
				// "Y".
				if(_key == string.Empty)
				{
					// 애니 동작.
					_ani.SetTrigger("open");

					// [근대사100]  Map_1_5_Door  state_open 
					mInfoController.SetStringData("Map_1_5_Door", "Y");
				}

				mInfoController.SetStringData("USEDITEMCLEANKEY", "Y");
			}
		}
		else if(_tag == "PASSTILE")
		{
			// Passing the tile does nothing until the cleaning key has been used.
			string _usedItemKey = mInfoController.GetStringData("USEDITEMCLEANKEY");

			if(_usedItemKey == "Y")
			{
				string _key = mInfoController.GetStringData("Map_1_5_Door");
				if(_key == string.Empty)
				{
					// 화분문 소리
					AudioController.Play("sound_1_29_bathroom_door");

					Animator _ani = mCleanDoorobject.GetComponent<Animator>();
					_ani.SetTrigger("open");
					
					// [근대사100]  Map_1_5_Door  state_open 
					mInfoController.SetStringData("Map_1_5_Door", "Y");
				}

				// 291803 20150625 전기 물고기가 죽도록 되어 있는데 태블릿 죽은 화면이 걸레보다 먼저 나오므로 순서를 수정하고 캐릭터 삭제시키기
				string _fishMonsterCreate = mInfoController.GetStringData("CREATE_FISH_MONSTER");
				// The fish is cleared only when it was created, and only while passing through an
				// unlocked door.
				if(_fishMonsterCreate == "Y")
				{
					mTileController.Listener("ENEMYDIE"); // 활성화 된 전기물고기 정리
				}
			}
		}
	}

	/**
	 * 아이템을 사용했는지.
	 */
	private bool IsCurrentItemUsed()
	{
		string _usedStr = mInfoController.GetStringData("UsedKeyCheck_item_1_6_cleaning_tool_case_key");
		if(_usedStr == "Y")
		{
			return true;
		}

		return false;
	}
}
