/*
 * Handles a desk where a cookie and a penguin doll are handed over through ITEMUSE events. Each of
 * the two items is removed from the inventory and marked used in the shared string store. Once
 * both are marked, the head object is animated and a centered message is shown, and closing that
 * message calls back with GoustGetLost. That callback plays the leaving animation, shows the
 * clean-key object, and half a second later records the head as dead and hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;

public class csEvent_1_6_desk : csEventObjectBase
{
    public GameObject mHeadObject;
    public GameObject mUsedItemObject;
    public GameObject mCleanKeyobject;

    public csTileInfo mTile_4_6_info;
    public csTilemap_1_6_Controller mTile_6_Controller;


    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if (_tag == "ITEMUSE")
        {
            string _itemcode = _info["ITEM"];
            // Each of the two items is taken on its own use, so they can be handed over in either
            // order across two separate uses.
            if (_itemcode == "item_1_7_cookie" || _itemcode == "item_1_8_penguin_doll")
            {
                mInfoController.SubItemCount(_itemcode, "1");
                mInfoController.SetStringData("UsedKeyCheck_" + _itemcode, "Y");
            }

            // This passes on the use that marks the second of the pair; the inner item check keeps
            // other item codes from starting the scene.
            if (IsCurrentItemUsed() == true)
            {
                if (_itemcode == "item_1_7_cookie" || _itemcode == "item_1_8_penguin_doll")
                {
                    AudioController.Play("sound_2_42_pick_up_set_down");
                    mTile_6_Controller.Listener("Cancel");
                    mUsedItemObject.SetActive(true);
                    mInfoController.SetStringData("USEDITEMPENGUINCOOKIE", "Y");
                    Animator _anim = mHeadObject.GetComponent<Animator>();
                    _anim.SetTrigger("move");
                    // Once the head has moved, the linked tile no longer allows movement onto it.
                    mTile_4_6_info.mEnableMove = false;
                    mPlayController.ShowCenterMessageSingle(LO.String("text_1_6_21"), this, "GoustGetLost");
                }
            }
        }

        if (_tag == "GoustGetLost")
        {
            mTile_6_Controller.Listener("Cancel");
            Animator _anim = mHeadObject.GetComponent<Animator>();
            _anim.SetTrigger("getlost");
            AudioController.Play("sound_8_23_watch_drop");
            mCleanKeyobject.SetActive(true);
            mInfoController.SetStringData("HeadGhoustDie", "Y");
            // Invoke finds HeadGhoust_ by its name string, so renaming that method would stop the
            // delayed hide.
            Invoke("HeadGhoust_", 0.5f);
        }
    }

    void HeadGhoust_()
    { 
        mInfoController.SetStringData("HeadGhoustDead", "Y");
        mHeadObject.SetActive(false);
    }

    bool IsCurrentItemUsed()
    {
        string _cookieUsed = mInfoController.GetStringData("UsedKeyCheck_item_1_7_cookie");
        string _dollUsed = mInfoController.GetStringData("UsedKeyCheck_item_1_8_penguin_doll");
        if (_cookieUsed == "Y" && _dollUsed == "Y")
            return true;
        else
            return false;
    }
}
