/*
 * Lets one ladder be moved between spots, each spot being an instance with its own mMapIndex.
 * Using the ladder item shows mLadderObject and records the spot index in Used_Item_Ladder. Acting
 * on a spot offers use, take or decline: using makes the tile walkable only when the ladder is
 * shown there, while taking hides it, blocks the tile, clears Used_Item_Ladder and returns the
 * ladder to the inventory. GETLADDER_3_6 is "Y" while the ladder is carried after a take, and
 * empty otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_6_ladder 
/// 5 stage 2(6) 사다리.  
/// </summary>
public class csEvent_3_6_ladder : csEventObjectBase {
    public GameObject mLadderObject;
    public GameObject mAquaObject;
    /// <summary>
    /// Compared with 9 and stored as a string in Used_Item_Ladder; the default -1 falls into the
    /// non-9 branch.
    /// </summary>
    public int mMapIndex = -1;

    // Use this for initialization
    public csEvent_3_6_ladder() {
    }
    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            string fishKey = mInfoController.GetStringData("GETFISHKEY_3_6");
            string ladderKey = mInfoController.GetStringData("GETLADDER_3_6");
            string usedState = mInfoController.GetStringData("Used_Item_Ladder");
            // The ladder sound plays on every action, even when no prompt follows.
            AudioController.Play("sound_3_123_ladder");
            // Spot 9 offers the prompt only when the ladder is not carried and was placed at spot
            // 9.
            if(mMapIndex == 9) {
                if(ladderKey == string.Empty) {
                    if(usedState == "9") {                      
                        mPlayController.ShowMessagePopup(LO.String("text_3_6_55"), this, "AskLadder");
                    } 
                }
            } else {
                // For other spots without the fish key, the prompt shows when the ladder is placed
                // at "6" or has never been used. With the fish key, TilePos_Up "Y" only plays a
                // drop sound and text; otherwise the prompt needs the ladder placed at "6".
                if(fishKey == string.Empty) {
                    if(ladderKey == string.Empty) {
                        if(usedState == "6") {                            
                            mPlayController.ShowMessagePopup(LO.String("text_3_6_55"), this, "AskLadder");
                        } else {
                            string ladderUsed = mInfoController.GetStringData("UsedKeyCheck_item_3_6_ladder");
                            if(ladderUsed == string.Empty) {                                
                                mPlayController.ShowMessagePopup(LO.String("text_3_6_55"), this, "AskLadder");
                            } 
                        }
                    }
                } else if(fishKey == "Y") {
                    string tileCheck = mInfoController.GetStringData("TilePos_Up");
                    if(tileCheck == "Y") {
                        AudioController.Play("sound_3_124_ladder_drop");
                        mPlayController.ShowMessagePopup(LO.String("text_3_6_56"), null, string.Empty);
                    } else {
                        if(usedState == "6") {                            
                            mPlayController.ShowMessagePopup(LO.String("text_3_6_55"), this, "AskLadder");
                        }
                    }
                    
                }
            }

        } else if(_tag == "AskLadder") {
            List<string> stringListRet = new List<string>();
            stringListRet.Add(LO.SysString("sys_event_using"));
            stringListRet.Add(LO.SysString("sys_event_item_get"));
            stringListRet.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringListRet, this, "GetLadder");
        } else if(_tag == "GetLadder") {
            string result = _info["RESULT"];
            // RESULT "0" is the first choice, using the ladder; if mLadderObject is hidden,
            // nothing happens.
            if(result == "0") {             
                if(mLadderObject.activeSelf) {
                    csTileInfo current = base.gameObject.GetComponent<csTileInfo>();
                    current.mEnableMove = true;
                }             
            } else if(result == "1") {
                mInfoController.SetStringData("GETLADDER_3_6", "Y");
                mInfoController.AddItemCount("item_3_6_ladder", "1");
                mInfoController.SetItemDiable("item_3_6_ladder");
                // Clearing Used_Item_Ladder means no spot matches "6" or "9" until the ladder is
                // placed again.
                mInfoController.SetStringData("Used_Item_Ladder", string.Empty);                  
                mLadderObject.SetActive(false);            
                csTileInfo current = base.gameObject.GetComponent<csTileInfo>();
                current.mEnableMove = false;
            }
        }
        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];

            if(item == "item_3_6_ladder") {
                // Placing clears GETLADDER_3_6, so acting on a spot can offer the prompt again.
                mInfoController.SetStringData("GETLADDER_3_6", string.Empty);
                mInfoController.SubItemCount(item, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + item, "Y");
                // Stores the index as text: mMapIndex 9 gives "9", which the ACTION checks compare
                // against.
                mInfoController.SetStringData("Used_Item_Ladder", mMapIndex.ToString());
                mLadderObject.SetActive(true);                
            }
        }
    }
}
