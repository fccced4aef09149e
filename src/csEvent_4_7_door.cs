/*
 * Keeps the csItemHaveEvent on this GameObject in step with the Event_4_7_LockDoor_Opened flag.
 * Using item_4_9_B4_key through ITEMUSE removes one key and sets the flag to "Y". RefreshEvent,
 * run at start and after every Listener call, then sets mEventState to UNLOCK when the flag is "Y"
 * and LOCK otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_4_7_door : csEventObjectBase
{
    public override void CustomStart()
    {
        base.CustomStart();

        RefreshEvent();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "ITEMUSE")
        {
            string itemName = _info["ITEM"];
            // Any other item is ignored, though RefreshEvent still runs.
            if (itemName == "item_4_9_B4_key")
            {
                mInfoController.SubItemCount("item_4_9_B4_key", "1");
                mInfoController.SetStringData("Event_4_7_LockDoor_Opened", "Y");
            }
        }

        RefreshEvent();
    }

    public void RefreshEvent()
    {
        string opened = mInfoController.GetStringData("Event_4_7_LockDoor_Opened");

        if (opened == "Y")
        {
            csItemHaveEvent myEvent = gameObject.GetComponent<csItemHaveEvent>();
            myEvent.mEventState = "UNLOCK";
        }
        else
        {
            csItemHaveEvent myEvent = gameObject.GetComponent<csItemHaveEvent>();
            myEvent.mEventState = "LOCK";
        }
    }
}
