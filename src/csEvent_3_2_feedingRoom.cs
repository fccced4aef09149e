/*
 * Turns a locked feeding room into a door when its key is used, but only while CreateSnake_3_1 is
 * still empty. The key is consumed, its used flags are set, and the csItemHaveEvent on the same
 * object has its event type changed to DOOR.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_2_feedingRoom : csEventObjectBase
{
    public csEvent_3_2_feedingRoom()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if(_tag == "ITEMUSE")
        {
            string _ok = mInfoController.GetStringData("CreateSnake_3_1");
            // Once the snake flag holds any value, the key is refused here and kept.
            if(_ok == string.Empty)
            {
                string _item = _info["ITEM"];
                if(_item == "item_3_5_feeding_room_key")
                {
                    mInfoController.SubItemCount(_item, "1");
                    mInfoController.SetStringData("UsedKeyCheck_" + _item, "Y");
                    mInfoController.SetStringData("Used_Item_FeedingKey", "Y");
                    csItemHaveEvent _event = base.gameObject.GetComponent<csItemHaveEvent>();
                    _event.mEventType = "DOOR";
                }
            }
        }
    }

}
