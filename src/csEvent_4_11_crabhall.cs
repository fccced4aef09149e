/*
 * Reacts to a crab item used here. The red crab is consumed and the Event_4_11_Crab_Crear flag is
 * saved, then under a black cover the tile controller refreshes before the cover lifts. The blue
 * crab starts death mode, in which Update drags the player toward this object and shrinks it every
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_11_crabhall : csEventObjectBase {

	public bool mIsPlayerDeadMode = false;
	public csCharacterController mCharController;
	public csTileMap_4_11_Controller mTileController;
	
	public csEvent_4_11_crabhall()
		: base()
	{
	}

	public override void CustomStart()
	{
		base.CustomStart();
		// Cached for use by both ITEMUSE and Update; the player object must carry
		// csCharacterController.
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}

	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		if (_tag == "ITEMUSE")
		{
			string item = _info["ITEM"];
			if (item == "item_4_9_red_crab")
			{
				mInfoController.SubItemCount("item_4_9_red_crab", "1");
				this.mPlayController.EnableBlackCoverUnderUI(this, "EVENT_1");
				mInfoController.SetStringData("Event_4_11_Crab_Crear", "Y");
			}
			
			else if (item == "item_4_9_blue_crab")
			{
				//캐릭터 빨려들어가고 사망
				mIsPlayerDeadMode = true;
				mCharController.CharacterDie("default", 1.5f);
				mCharController.mIsEnable = false;
			}
		}
		else if (_tag == "EVENT_1")
		{
			AudioController.Play("sound_3_115_waterfall");
			//현재 붉은색 게 적용 / 파란색은 적용 ㄴㄴ
			mTileController.RefreshState();
			
			// EVENT_2 is handled as a no-op, so the chain ends once the cover is gone.
			this.mPlayController.DisableBlackCoverUnderUI(this, "EVENT_2");
		}
		else if (_tag == "EVENT_2")
		{
		}
	}
	
	void Update()
	{
		// The move step is 10 units per second, scaled by deltaTime.
		if (mIsPlayerDeadMode == true)
		{
			//캐릭터가 위치를 향해 이동 
			mCharController.transform.position = Vector2.MoveTowards(mCharController.transform.position, transform.position, Time.deltaTime * 10.0f);
			// The scale shrinks per frame, not per second, with the x component driving all three
			// axes. At 60 frames per second it falls to 0.8^60, about 1.5e-6 of its start, within
			// one second.
			mCharController.transform.localScale = new Vector3(mCharController.transform.localScale.x * 0.8f, mCharController.transform.localScale.x * 0.8f, mCharController.transform.localScale.x * 0.8f);
		}
	}
}
