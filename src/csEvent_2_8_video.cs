/*
 * Drives a video player that accepts tapes. The plain tape is consumed and marked used, and then
 * the tile controller refreshes its sound state. Any of the three bloody tapes creates a monster
 * through the tile controller. ACTION only shows one of three messages, chosen by whether the
 * plain tape was used and whether the movie animation flag is set. The light object starts off,
 * switches on for any item use, and is switched off again by RefreshLightState.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_2_8_video : csEventObjectBase
{
    public GameObject mLightObject;
    public csTileMap_2_9_Controller mTileController;

    public csEvent_2_8_video()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();

        mLightObject.SetActive(false);
    }
    
    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);
        if(_tag == "ITEMUSE")
        {
            // The light turns on before the item is checked, so even an item that matches no
            // branch switches it on.
            mLightObject.SetActive(true);

            // The info must contain ITEM; otherwise the dictionary indexer throws
            // KeyNotFoundException.
            string _item = _info["ITEM"];
            
            // B_6 그룹 테이프는 여기서 사용
            if (_item == "item_2_6_tape")
            {
                mInfoController.SubItemCount("item_2_6_tape", "1");
                // ACTION reads this flag to choose between text_2_9_2 and the later messages.
                mInfoController.SetStringData("item_2_6_tape_used", "Y");

                mTileController.RefreshSoundState();
            }
            // B_7 그룹 테이프는 몬스터를 소환함
            else if(_item == "item_2_7_bloody_tape_1" || 
                    _item == "item_2_6_bloody_tape_2" ||
                    _item == "item_2_6_bloody_tape_3")
            {
                // The bloody tapes are not subtracted here, so each use creates another monster.
                mTileController.CreateMonster();
            }
        }
        else if( _tag == "ACTION")
        {
            AudioController.Play("sound_2_97_video");
            string _used_tape = mInfoController.GetStringData("item_2_6_tape_used");
            // Any value other than Y, including an empty one, counts as unused and ends the call
            // after text_2_9_2.
            if (_used_tape != "Y")
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_9_2"), this, string.Empty);

                return;
            }
            else
            {
                string _anim = mInfoController.GetStringData("MovieAnimationDone");
                if (_anim == "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_9_16"), this, string.Empty);
                }
                else
                {
                    mPlayController.ShowMessagePopup(LO.String("text_2_9_15"), this, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Public, so other objects can switch the light back off; it restores the state set in
    /// CustomStart.
    /// </summary>
    public void RefreshLightState()
    {
        mLightObject.SetActive(false);
    }

}
