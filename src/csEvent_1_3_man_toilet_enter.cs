using UnityEngine;
using System.Collections.Generic;

/*
1-3 남자 화장실 입구 이벤트.
*/
public class csEvent_1_3_man_toilet_enter : csEventObjectBase
{
	/**
	 * 타일 11-5 이벤트 참조.
	 */
	public csItemHaveEvent mTile_11_5_Event;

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
			// An empty STAGEONESTART means the stage has not begun, so the player is first moved
			// off the tank tile to (3, 11).
			if(_key == string.Empty)
			{
				// 플레이어 아이의 시작 위치가 수조 타일 속성에 있어 강제 이동시킨다.
				csCharacterNav _nav = mPlayController.mPlayerObject.GetComponent<csCharacterNav>();
				// Passes an empty direction so the character keeps its facing after the move.
				_nav.MoveAndShowDirection(new Vector2(3f, 11f), string.Empty, this);

				// 남자 아리 대사.
				mPlayController.ShowCharacterMessagePopup(LO.String("text_1_1_36"), "ari_longface", this, "Man_Ari");
			}
			else
			{
				// 남자 아리 대사.
				mPlayController.ShowCharacterMessagePopup(LO.String("text_1_1_36"), "ari_longface", this, "ENTER_MAN_TOILET");
			}
		}
		else if(_tag == "Man_Ari")
		{
			// 도망치라는 대사.
			mPlayController.ShowMessagePopup(LO.String("text_1_3_1"), this, "ESCAPE_MAN_TOILET");
		}
		else if(_tag == "ENTER_MAN_TOILET")
		{
			// 이동할 맵 세팅.
			Dictionary<string, string> _infoDic = new Dictionary<string, string>();
			// The next map load reads this dictionary; the player enters TileMap_1_5_generated at
			// tile (1, 7).
			_infoDic["NAME"] = "TileMap_1_5_generated";
			_infoDic["UserCurrentMapDirection"] = string.Empty;
			_infoDic["UserCurrentMapPosX"] = "1";
			_infoDic["UserCurrentMapPosY"] = "7";
			mPlayController.mCurrentPlayerInfoDic = _infoDic;
			// The load mode must be set before CurrentLoadMap so the load uses this player info.
			mPlayController.mIsLoadMode = "currentload";
			mPlayController.CurrentLoadMap();
		}
	}
}
