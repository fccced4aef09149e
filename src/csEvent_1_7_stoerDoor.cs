/*
 * Handles a store door that opens with one key item. Acting shows a locked message only while
 * LOCK_CafeDoor_UNLOCK is Y and UsedItemStoreKey is still empty. Using the key consumes it,
 * records the use in three string flags, and switches this object's csItemHaveEvent to an unlocked
 * door.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;


public class csEvent_1_7_stoerDoor : csEventObjectBase {

    public override void CustomStart()
    {
        
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "ACTION")
        {
            string _lockedState = mInfoController.GetStringData("LOCK_CafeDoor_UNLOCK");
            string _unlockState = mInfoController.GetStringData("UsedItemStoreKey");
            if (_lockedState == "Y" && _unlockState == string.Empty)
                mPlayController.ShowMessagePopup(LO.String("text_1_1_16"));
        }


        if (_tag == "ITEMUSE")
        {
            string _itemcode = _info["ITEM"];

            // Any other item code leaves the door and all flags unchanged.
            if (_itemcode == "item_1_6_itemshop_inside_key")
            {
                mInfoController.SubItemCount(_itemcode, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + _itemcode, "Y");

                mInfoController.SetStringData("UsedItemStoreKey", "Y");

                csItemHaveEvent _state = this.gameObject.GetComponent<csItemHaveEvent>();
                // State and type are set together on the component of this same GameObject; if
                // that component is missing, GetComponent returns null and this line throws.
                _state.mEventState = "UNLOCK";
                _state.mEventType = "DOOR";

                mInfoController.SetStringData("UnLockStoreDoor", "Y");
            }
        }

        
    }
}
