/*
 * Offers an electric wire at a chair. Acting plays a sound and, when ItemEnableGetState says the
 * wire can still be taken, runs two messages followed by a take-or-nothing choice. Result "0"
 * calls SetItemDiable on the wire, adds one of it, and asks the map container's
 * csTileMap_2_8_Controller to show its first blood text.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_2_2_chair : csEventObjectBase
{

    public override void CustomStart()
    {
        
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "ACTION")
        {
            AudioController.Play("sound_2_99_Tch");
            // Here the bool result decides whether the chain starts at all; with false, acting
            // only plays the sound.
            bool _canGetWire = mInfoController.ItemEnableGetState("item_2_8_electric_wire");
            if (_canGetWire == true)
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_8_7"), this, "ITEM_CHECK");
            }
        }

        if (_tag == "ITEM_CHECK")
        {
            mPlayController.ShowMessagePopup(LO.String("text_2_8_8"), this, "ITEM_CHECK_SHOW");
        }

        if (_tag == "ITEM_CHECK_SHOW")
        {
            List<string> action = new List<string>();
            action.Add(LO.SysString("sys_event_item_get"));
            action.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(action, this, "ITEMGET"); 
        }

        if (_tag == "ITEMGET")
        {
            string _action = _info["RESULT"];
            if (_action == "0")
            {
                mInfoController.SetItemDiable("item_2_8_electric_wire");
                mInfoController.AddItemCount("item_2_8_electric_wire", "1");

                csTileMap_2_8_Controller _controller = mPlayController.mMapContainer.GetComponent<csTileMap_2_8_Controller>();
                _controller.ShowBloodTextType1();
            }
        }
    }
}
