/*
 * Turns the river to blood when meat is used while Map_3_River_Switch is empty. Sounds play, the
 * screen shakes, the meat is consumed and flagged as used, and the blood river object replaces the
 * blue one. ACTION has no effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_3_RieverItem : csEventObjectBase
{
    public GameObject mBloodRiverObject;
    public GameObject mBlueRiverObject;

    public csEvent_3_3_RieverItem()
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
                
        }
        if(_tag == "ITEMUSE")
        {
            string _ok = mInfoController.GetStringData("Map_3_River_Switch");
            // This class reads Map_3_River_Switch but never writes it, and records the use only
            // through the meat flags.
            if(_ok == string.Empty)
            {
                string _item = _info["ITEM"];
                if(_item == "item_3_7_meat")
                {
                    AudioController.Play("sound_3_112_waterfall");
                    AudioController.Play("sound_3_103_door_slam", 100, 0.5f, 0);
                    mPlayController.ShakeScreen(true);
                    mInfoController.SubItemCount(_item, "1");
                    mInfoController.SetStringData("UsedKeyCheck_" + _item, "Y");
                    mInfoController.SetStringData("Used_Item_Meat", "Y");
                    mBloodRiverObject.SetActive(true);
                    mBlueRiverObject.SetActive(false);
                }
            }
        }
    }

}
