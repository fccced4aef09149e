/*
 * Cabinet-like object. On ACTION it shows one of three messages chosen by mIndex_. Any other
 * index, including the default -1, shows nothing. Using the library key on it while
 * CREATE_FISH_MONSTER is "N" plays a sting, shows mChild_Object and kills the player character.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_1_1_NotCabinet : csEventObjectBase {
	public GameObject mChild_Object;
	public int mIndex_ = -1;
	
	public override void CustomStart() {
		base.CustomStart();
	}
	
	public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
		base.Listener(_tag, _info);
		if(_tag == "ACTION") {
			if(mIndex_ == 0) {
				mPlayController.ShowMessagePopup(LO.String("text_1_1_11"), null, string.Empty);
			}
			else if(mIndex_ == 1) {
				mPlayController.ShowMessagePopup(LO.String("text_1_1_12"), null, string.Empty);
			}
			else if(mIndex_ == 2) {
				mPlayController.ShowMessagePopup(LO.String("text_1_1_13"), null, string.Empty);
			}
		}
		
		if(_tag == "ITEMUSE") {
			string currentFishMonsterCreate = mInfoController.GetStringData("CREATE_FISH_MONSTER");
			// Only the exact value "N" sets off the trap. An unset flag does nothing.
			if(currentFishMonsterCreate == "N") {
				// ITEMUSE callers must put ITEM in _info, otherwise this lookup throws.
				string useItem = _info["ITEM"];
				if(useItem == "item_1_4_library_key") {
					AudioController.Play("sound_1_06_sting");
					mChild_Object.SetActive(true);
					csCharacterController characterController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
					characterController.CharacterDie("Default", 0.5f);
				}
			}
		}
	}
}
