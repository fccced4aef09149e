/*
 * Reacts when the loach bucket is used here. It consumes the bucket, sets its used flags, and
 * flashes a light effect for half a second while the electrocution and hum sounds play.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_3_11_LightItem : csEventObjectBase
{
    public GameObject mLightEffect;

    public csEvent_3_11_LightItem()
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
            // The info must hold ITEM. Any item other than the loach bucket is ignored, and
            // nothing is consumed.
            string _item = _info["ITEM"];
            if(_item == "item_3_10_loach_bucket")
            {
                AudioController.Play("sound_3_134_electrocute");
                mInfoController.SubItemCount("item_3_10_loach_bucket", "1");
                mInfoController.SetStringData("UsedKeyCheck_" + _item, "Y");
                mInfoController.SetStringData("Used_Item_LoachBucket", "Y");
                mLightEffect.SetActive(true);
                mPlayController.ShowMessagePopup(LO.String("text_3_11_5"), null, string.Empty);

                AudioController.Play("sound_2_89_fluorescent_light_starter_hum", 100, 0.5f, 0);

                // Invoke calls LightEffect_Off by name after 0.5 seconds, so renaming that method
                // leaves the light on.
                Invoke("LightEffect_Off", 0.5f);
            }
        }
    }

    public void LightEffect_Off()
    {
        mLightEffect.SetActive(false);
    }

}
