/*
 * Lets a steel plate be laid down. Acting shows a hint text. Using the steel plate item consumes
 * it, records its use, shows the plate object and marks both this tile and mTile_6_3_info as
 * walkable. ACTION and ITEMUSE are tested by separate ifs, but a tag can match only one of them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_4_SteelSet 
/// 5 stage 2보 4 강판을 배치하여 먹이주는(큰물고기)방으로 입장합니다. 
/// </summary>
public class csEvent_3_4_SteelSet : csEventObjectBase {
    public GameObject mSteelPlateObject;
    public csTileInfo mTile_6_3_info;

    // Use this for initialization
    public csEvent_3_4_SteelSet() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            mPlayController.ShowMessagePopup(LO.String("text_3_4_2"), null, string.Empty);
        }

        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];
            if(item == "item_3_9_steel_plate") {
                AudioController.Play("sound_3_117_tonk");
                mInfoController.SubItemCount(item, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + item, "Y");
                mInfoController.SetStringData("Used_Item_SteelPlate", "Y");
                mSteelPlateObject.SetActive(true);
                // Both the linked tile and the tile carrying this script are set walkable, so a
                // csTileInfo must sit on this same GameObject.
                mTile_6_3_info.mEnableMove = true;
                csTileInfo current = base.gameObject.GetComponent<csTileInfo>();
                current.mEnableMove = true;
            }
        }
    }    
}
