/*
 * Runs a stamp box that holds a bloody tape and later yields a key when struck with the hammer,
 * and keeps the box animation in step with the states of those two items. Listener dispatches on a
 * tag. ACTION is the player's interaction, and each popup it opens carries the tag handled by the
 * next branch, so taking the tape runs ACTION, GETTAPE and GETTAPE_RESULT across three calls.
 * RefreshState runs at start and again at the end of each Listener call, whatever the tag, so the
 * animator follows the latest stored state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_2_7_tape : csEventObjectBase
{
    /// <summary>
    /// Object whose Animator receives the default, empty or stop trigger from RefreshState; it must
    /// carry an Animator component, or the SetTrigger calls throw.
    /// </summary>
    public GameObject mBoxAnimator;

    public csEvent_2_7_tape()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();

        RefreshState();
    }
    
    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if(_tag == "ACTION")
        {
            AudioController.Play("sound_2_98_box_of_letter_stamps");

            // B_7 Bloddy tape 테이프를 획득한적이 있는가....
            bool _blood_tape = mInfoController.ItemEnableGetState("item_2_7_bloody_tape_1");
            if (_blood_tape == true)
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_7_6"), this, "GETTAPE");
            }
            else
            {
                // This is read only when the tape state is false. A stored value of Y selects
                // text_2_7_10, and any other value selects text_2_7_7.
                string _broken_item = mInfoController.GetStringData("item_box_2_7_broken");
                if (_broken_item == "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_7_10"), this, string.Empty);
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_7_7"), this, string.Empty);
                }
            }
        }
        else if(_tag == "GETTAPE")
        {
            mPlayController.ShowMessagePopup(LO.String("text_2_7_8"), this, "GETTAPE_RESULT");
        }
        else if(_tag == "GETTAPE_RESULT")
        {
            // The count is added before the item is marked. The ACTION branch reaches this step
            // only while the tape's state is true.
            mInfoController.AddItemCount("item_2_7_bloody_tape_1", "1");
            mInfoController.SetItemDiable("item_2_7_bloody_tape_1");
        }

        else if(_tag == "ITEMUSE")
        {
            // A missing ITEM key returns at once, which also skips the trailing RefreshState call.
            if (!_info.ContainsKey("ITEM")) { return; }

            string _item_id = _info["ITEM"];

            // The hammer is the only item handled here, and it is traded one for one for the B2
            // key. Any other item falls through to RefreshState with no change.
            if(_item_id == "item_2_8_hammer")
            {
                mInfoController.SubItemCount("item_2_8_hammer", "1");

                mInfoController.AddItemCount("item_2_7_B2_key", "1");
                mInfoController.SetItemDiable("item_2_7_B2_key");

                mPlayController.ShowMessagePopup(LO.String("text_2_7_9"), this, "OBJECTGET");
            }
        }

        RefreshState();
    }

    /// <summary>
    /// Picks one trigger from two item states: if the tape state is true the trigger is default;
    /// otherwise, if the key state is true it is empty; if neither is true it is stop.
    /// </summary>
    public void RefreshState()
    {
        // 테이프가 존재유무 확인
        bool _tape = mInfoController.ItemEnableGetState("item_2_7_bloody_tape_1");
        Animator _ani = mBoxAnimator.GetComponent<Animator>();

        if (_tape == true)
        {            
            _ani.SetTrigger("default");
        }
        else
        {
            bool _key = mInfoController.ItemEnableGetState("item_2_7_B2_key");
            if(_key == true)
            {
                _ani.SetTrigger("empty");
            }
            else
            {
                _ani.SetTrigger("stop");
            }
        }

        
    }

}
