using UnityEngine;
using System.Collections.Generic;

/*
1_6 책장 이벤트.
*/
public class csEvent_1_6_bookcase : csEventObjectBase
{
	/**
	 * 맵 스크립트.
	 */
	public csTilemap_1_6_Controller mTilemapController;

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
			// 석짝
			AudioController.Play("sound_1_34_bookcase");

			mPlayController.ShowMessagePopup(LO.String("text_1_6_9"));
		}
		// A separate if, so ITEMUSE is checked even when ACTION was not the tag.
		if(_tag == "ITEMUSE")
		{
			string _itemId = _info["ITEM"];

			// 아이템별 정보 처리.
			if(_itemId == "item_1_6_childrens_book")
			{
				// 책 애니 사운드.
				AudioController.Play("sound_1_74_book");

				// 아이템 갯수 삭감.
				mInfoController.SubItemCount(_itemId, "1");
				mInfoController.SetStringData("UsedKeyCheck_" + _itemId, "Y");
				// USEDITEMBOOKCASE is the flag the toy side checks; each side ends the game only
				// when the other's flag is already "Y".
				mInfoController.SetStringData("USEDITEMBOOKCASE", "Y");

				// 장난감도 썻다면 이벤트 종료.
				string _usedItemKey = mInfoController.GetStringData("USEDITEMTOYS");
				if(_usedItemKey == "Y")
				{
					// The game end fires only when the book is used after the toys, from this
					// side.
					mTilemapController.Listener("SetGameEnd");
				}
			}
		}
	}
}
