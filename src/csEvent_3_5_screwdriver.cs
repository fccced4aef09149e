/*
 * Handles a cover that the screwdriver opens. Using the screwdriver shows a message and then a
 * get/decline choice. Taking the key consumes the screwdriver, sets three flags, adds the feeding
 * room key and spawns a chasing child monster. The monster is given this object as listener with
 * tag CharDie, which shows a centred message whose callback tag CharDIE kills the player. Acting
 * without the item only shows a text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_5_screwdriver 
/// 5 stage 2(5) 맵 드라이버. 
/// </summary>
public class csEvent_3_5_screwdriver : csEventObjectBase {
    public GameObject mTile_Start_;
    public csTileController mTileController;
    /// <summary>
    /// BeginCreate_Child does nothing while this refers to a monster, so repeated calls do not
    /// spawn a second one.
    /// </summary>
    GameObject mMonster;

    // Use this for initialization
    public csEvent_3_5_screwdriver() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);

        if(_tag == "ACTION") {
            mPlayController.ShowMessagePopup(LO.String("text_3_5_1"), null, string.Empty);
           
        }

        if(_tag == "ITEMUSE") {
            string item = _info["ITEM"];
            if(item == "item_3_6_screwdriver") {
                mPlayController.ShowMessagePopup(LO.String("text_3_5_8"), this, "UsedItem");
            }
        }else if (_tag == "UsedItem") {
            AudioController.Play("sound_3_119_cover_sound");
            List<string> stringListRet = new List<string>();
            stringListRet.Add(LO.SysString("sys_event_item_get"));
            stringListRet.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(stringListRet, this, "GetFieedingRoomKey");
        } else if (_tag == "GetFieedingRoomKey") {
            string result = _info["RESULT"];
            // Any choice other than "0" leaves the screwdriver and the flags unchanged and spawns
            // nothing.
            if(result == "0") {
                mInfoController.SubItemCount("item_3_6_screwdriver", "1");
                mInfoController.SetStringData("UsedKeyCheck_item_3_6_screwdriver", "Y");
                mInfoController.SetStringData("Used_Item_Screwdriver", "Y");
                mInfoController.SetStringData("GETFeedingRoomKey_3_5", "Y");
                mInfoController.AddItemCount("item_3_5_feeding_room_key", "1");
                mInfoController.SetItemDiable("item_3_5_feeding_room_key");
                // Listener is called directly, so the monster spawns in the same call, right after
                // the inventory changes.
                Listener("CreateMon");
            } 
        } else if (_tag == "CreateMon") {
            BeginCreate_Child();
        } else if (_tag == "CharDie") {
            mPlayController.ShowCenterMessageSingle(LO.String("text_3_5_3"), this, "CharDIE", "1");
        } else if (_tag == "CharDIE") {
            csCharacterController chaCon = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            chaCon.CharacterDie("Default", 0.5f);
        }
    }

    /// <summary>
    /// Builds the Map_3_5_Child_base prefab under the map container and wires its navigation to
    /// mTileController, starting at mTile_Start_. It places the monster on that tile and points its
    /// custom and direction components at this listener and the player.
    /// </summary>
    void BeginCreate_Child() {
        if (mMonster != null) return;
        AudioController.Play("sound_5_13_fade_in_fade_out");
        csCharacterController myPlayerController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();

        csTileInfo myPlayerTileInfo = myPlayerController.mPlayerStartTile.GetComponent<csTileInfo>();
        csPlayGameController myGameController = mPlayObject.GetComponent<csPlayGameController>();
        csTileController myTileController = myGameController.mMapContainer.GetComponent<csTileController>();

        GameObject player = myGameController.mPlayerObject;

        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Map_3_5_Child_base");
        // Parenting to the map container keeps the monster in the same space as the tiles it moves
        // over.
        mMonster.transform.parent = myGameController.mMapContainer.transform;

        csCharacterController _character = player.GetComponent<csCharacterController>();

        csMonsterNavAni myCNC = mMonster.GetComponent<csMonsterNavAni>();
        myCNC.mTileController = mTileController;
        myCNC.mStartPosition = mTile_Start_;

        csMonsterChildCustom myMCC = mMonster.GetComponent<csMonsterChildCustom>();
        myMCC.mListener = this;
        myMCC.mTag = "CharDie";
        // mStartTileInfo is the tile the player stands on at spawn time, not the player's start
        // tile.
        myMCC.mStartTileInfo = myPlayerController.mCurrentPlayerTile.GetComponent<csTileInfo>();


        // The position is copied from mTile_Start_, so that object must be assigned in the
        // inspector.
        mMonster.transform.position = myCNC.mStartPosition.transform.position;

        csMonsterDirection myMD = mMonster.GetComponent<csMonsterDirection>();
        myMD.mPlayerObject = player;

    }
}
