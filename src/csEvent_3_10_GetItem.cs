/*
 * Handles fishing at the water with the landing net. Using the net shows a message and then two
 * more, picked by whether the bucket was taken. After that, the player may catch a loach only if
 * they have the bucket. The two message keys are kept in MessageLIst between calls, because each
 * step runs in its own Listener call, reached through the tags GetItemAni_1, GetItemAni_2,
 * GetItemAni_3 and GetLoach. Catching the loach consumes both the net and the bucket and marks
 * both as used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_10_GetItem : csEventObjectBase
{
    /// <summary>
    /// Holds the two text keys for the current chain. ITEMUSE fills it, and the next two steps read
    /// indexes 0 and 1.
    /// </summary>
    List<string> MessageLIst = new List<string>();

    public csEvent_3_10_GetItem()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if(_tag == "ACTION")
        {
            AudioController.Play("sound_3_111_water");
            mPlayController.ShowMessagePopup(LO.String("text_3_10_5"), this, string.Empty);
        }
        // This is a separate if, not else if, but ACTION never equals any later tag, so at most
        // one branch runs per call.
        if(_tag == "ITEMUSE")
        {
            string _item = _info["ITEM"];
            if(_item == "item_3_10_landing_net")
            {
                // Cleared and refilled on each use, so using the net again still leaves exactly
                // two entries.
                MessageLIst.Clear();
                AudioController.Play("sound_3_115_waterfall");
                mPlayController.ShowMessagePopup(LO.String("text_3_10_9"), this, "GetItemAni_1");

                string _getBucket = mInfoController.GetStringData("GETBUCKET_3_10");
                if(_getBucket == string.Empty)
                {
                    MessageLIst.Add("text_3_10_11");
                    MessageLIst.Add("text_3_10_12");
                }
                else
                {
                    MessageLIst.Add("text_3_10_10");
                    MessageLIst.Add("text_3_10_14");
                }
            }
        }
        else if(_tag == "GetItemAni_1")
        {
            mPlayController.ShowMessagePopup(LO.String(MessageLIst[0]), this, "GetItemAni_2");
        }
        else if(_tag == "GetItemAni_2")
        {
            mPlayController.ShowMessagePopup(LO.String(MessageLIst[1]), this, "GetItemAni_3");
        }
        else if(_tag == "GetItemAni_3")
        {
            // Checked again here, so without the bucket the chain ends after the second message
            // with no offer.
            string _getBucket = mInfoController.GetStringData("GETBUCKET_3_10");
            if(_getBucket == "Y")
            {
                List<string> _actionList = new List<string>();
                _actionList.Add(LO.SysString("sys_event_item_get"));
                _actionList.Add(LO.SysString("sys_event_nothing"));
                mPlayController.ShowActionPopup(_actionList, this, "GetLoach");
            }
        }
        else if(_tag == "GetLoach")
        {
            // Choice 0 grants the loach bucket and consumes one net and one bucket. Each of the
            // two consumed items also gets its UsedKeyCheck_ and Used_Item_ flags.
            string _result = _info["RESULT"];
            if(_result == "0")
            {
                mInfoController.SetStringData("GETLoachBucket_3_10", "Y");
                mInfoController.AddItemCount("item_3_10_loach_bucket", "1");
                mInfoController.SetItemDiable("item_3_10_loach_bucket");

                mInfoController.SubItemCount("item_3_10_landing_net", "1");
                mInfoController.SetStringData("UsedKeyCheck_item_3_10_landing_net", "Y");
                mInfoController.SetStringData("Used_Item_Landingnet", "Y");

                mInfoController.SubItemCount("item_3_10_bucket", "1");
                mInfoController.SetStringData("UsedKeyCheck_item_3_10_bucket", "Y");
                mInfoController.SetStringData("Used_Item_Bucket", "Y");
            }
        }
    }

}
