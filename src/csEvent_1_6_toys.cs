/*
 * Lets the player pick up one of three toys, chosen by mIndex_, after
 * STAGE_ONE_COMPLETION_DOOR_LOCK is set. Acting shows a prompt, ASK_TOY offers a take-or-nothing
 * choice, and GET_TOY with result "0" stores GETTOY_<index>, adds the matching item and hides the
 * matching scene object. After each accepted choice it sets Get_ToyAll once all three pickup flags
 * are Y, and reopens this tile for movement.
 */
using System.Collections.Generic;
using UnityEngine;
using SmartLocalization;


public class csEvent_1_6_toys : csEventObjectBase
{
    public List<GameObject> mToysObject;
    /// <summary>
    /// This is a one-based toy number set per instance, with -1 as the unset default. It selects
    /// both the keys and the list slot: for example, 2 gives GETTOY_2, item_1_6_toy_2 and
    /// mToysObject[1].
    /// </summary>
    public int mIndex_ = -1;


    public override void CustomStart()
    {
        base.CustomStart();

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
            string _Door1Key = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
            if( _Door1Key == "Y" ){
		        string _getedstate = mInfoController.GetStringData("GETTOY_"+mIndex_.ToString());
                // The prompt stops appearing once this toy's own flag is set.
                if(_getedstate == string.Empty)
                    mPlayController.ShowMessagePopup(LO.String( "text_1_6_24" ), this, "ASK_TOY" );
            }
            
        }

        if (_tag == "ASK_TOY")
        {
            List<string> _Action = new List<string>();
            _Action.Add(LO.SysString("sys_event_item_get"));
            _Action.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(_Action, this, "GET_TOY");
        }

        if (_tag == "GET_TOY")
        {
            string _RESULT = _info["RESULT"];
            if( _RESULT == "0" )
            {
            	string _get_toy_all = mInfoController.GetStringData("Get_ToyAll");
            	// Once Get_ToyAll is set, no further toy is taken, even one whose own flag is
            	// still empty.
            	if(_get_toy_all == string.Empty)
            	{
               		string _getedstate = mInfoController.GetStringData("GETTOY_"+mIndex_.ToString());
               		if(_getedstate == string.Empty)
            		{
						mInfoController.SetStringData("GETTOY_"+mIndex_.ToString() , "Y" );
						mInfoController.AddItemCount("item_1_6_toy_"+mIndex_.ToString() , "1" );
						mToysObject[mIndex_-1].SetActive( false );
            		}
            	}
            	
            	// Read after this pickup is stored, so the toy just taken counts.
            	string toy1 = mInfoController.GetStringData("GETTOY_1");
            	string toy2 = mInfoController.GetStringData("GETTOY_2");
            	string toy3 = mInfoController.GetStringData("GETTOY_3");
            	if(toy1 == "Y" && toy2 == "Y" && toy3 == "Y")
            		mInfoController.SetStringData("Get_ToyAll", "Y");
				
				csTileInfo _tile = this.gameObject.GetComponent<csTileInfo>();
				_tile.mEnableMove = true;
                
            }
        }
    }
}
