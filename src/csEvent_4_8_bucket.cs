/*
 * Presents a pail pickup whose visibility and passability follow the item's enabled state. ACTION
 * offers the pail only while item_4_8_pail is enabled, and EVENT_1 opens take or nothing. EVENT_2
 * on the first choice adds one pail and calls SetItemDiable on it. RefreshState, run at start and
 * after every Listener call, shows mBucketObject while the item is enabled and sets the tile's
 * mEnableMove to the opposite.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_8_bucket : csEventObjectBase
{
    public GameObject mBucketObject;

    public override void CustomStart()
    {
        base.CustomStart();
        RefreshState();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            bool isItemOn = mInfoController.ItemEnableGetState("item_4_8_pail");

            if (isItemOn == true)
            {
                AudioController.Play("sound_4_116_bucket");
                mPlayController.ShowMessagePopup(
                    LO.String("text_4_8_6"), this, "EVENT_1");
            }
        }
        else if (_tag == "EVENT_1")
        {
            List<string> selectList = new List<string>();
            selectList.Add(LO.SysString("sys_event_item_get"));
            selectList.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(selectList, this, "EVENT_2");
        }
        else if (_tag == "EVENT_2")
        {
            string result = _info["RESULT"];

            if (result == "0")
            {
                mInfoController.AddItemCount("item_4_8_pail", "1");
                mInfoController.SetItemDiable("item_4_8_pail");
            }

        }

        RefreshState();

    }

    public void RefreshState()
    {
        bool isItemOn = mInfoController.ItemEnableGetState("item_4_8_pail");
        mBucketObject.SetActive(isItemOn);

        csTileInfo myTileInfo = gameObject.GetComponent<csTileInfo>();
        // This is the inverse of the visibility: while the bucket shows, mEnableMove is false, and
        // once the state turns off it becomes true.
        myTileInfo.mEnableMove = !isItemOn;
    }
}
