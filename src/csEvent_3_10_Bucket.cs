/*
 * Lets the player take a bucket once. While GETBUCKET_3_10 is empty, ACTION shows a message tagged
 * AskGet, which offers get or nothing. Choosing get records the flag, adds the item and hides the
 * bucket object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_10_Bucket : csEventObjectBase
{
    public GameObject mBucketObject;

    public csEvent_3_10_Bucket()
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
            string _ok = mInfoController.GetStringData("GETBUCKET_3_10");
            // Only an empty stored value counts as not taken; once Y is written, ACTION does
            // nothing.
            if(_ok == string.Empty)
            {
                AudioController.Play("sound_1_28_trash_can_tap");
                mPlayController.ShowMessagePopup(LO.String("text_3_10_8"), this, "AskGet");
            }
        }
        else if(_tag == "AskGet")
        {
            List<string> _actionList = new List<string>();
            _actionList.Add(LO.SysString("sys_event_item_get"));
            _actionList.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_actionList, this, "GetBucket");
        }
        else if(_tag == "GetBucket")
        {
            // Choice 0 is the get entry. Any other result leaves the bucket object visible and the
            // flag empty, so the offer can be repeated.
            string _result = _info["RESULT"];
            if(_result == "0")
            {
                mInfoController.SetStringData("GETBUCKET_3_10", "Y");
                mInfoController.AddItemCount("item_3_10_bucket", "1");
                mInfoController.SetItemDiable("item_3_10_bucket");
                mBucketObject.SetActive(false);
            }
        }
    }

}
