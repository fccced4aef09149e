/*
 * Lets the player pick up a hammer after a movie animation flag is set, then passes the change on
 * to the floor's tile controller. The ACTION check opens a message tagged FINDITEM, that step
 * offers get or nothing, and SELECTRESULT acts on the choice.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_2_8_hammer : csEventObjectBase
{
    /// <summary>
    /// Tile controller that is asked to redraw the hammer tile and show the second blood text after
    /// the pickup.
    /// </summary>
    public csTileMap_2_8_Controller mTileController;

    public csEvent_2_8_hammer()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();

    }
    
    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if(_tag == "ACTION")
        {
            string _anim = mInfoController.GetStringData("MovieAnimationDone");
            bool _state = mInfoController.ItemEnableGetState("item_2_8_hammer");
            // MovieAnimationDone must equal Y and the hammer's state must be true. If either
            // fails, ACTION shows nothing at all.
            if (_anim == "Y" && _state)
            {
                 mPlayController.ShowMessagePopup(LO.String("text_2_8_9"), this, "FINDITEM");
            }
        }
        else if(_tag == "FINDITEM")
        {
            List<string> _action_list = new List<string>();
            _action_list.Add(LO.SysString("sys_event_item_get"));
            _action_list.Add(LO.SysString("sys_event_nothing"));

            mPlayController.ShowActionPopup(_action_list, this, "SELECTRESULT");
        }
        else if(_tag == "SELECTRESULT")
        {
            string _result = _info["RESULT"];

            // Result 0 is the first entry added above, the get option. Index 1, nothing, leaves
            // every state as it was.
            if(_result == "0")
            {
                mInfoController.AddItemCount("item_2_8_hammer", "1");
                mInfoController.SetItemDiable("item_2_8_hammer");
                mTileController.RefreshHammerTile();

                mTileController.ShowBloodTextType2();
            }
        }
    }

}
