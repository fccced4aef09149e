/*
 * Lets the player clear one of several rocks, each saved under its own "Event_6_9_Rock_Clear_"
 * key. An action plays a stone sound; while that key is still empty, it shows a message and a
 * two-choice popup. The first choice raises a black cover, then saves the rock as cleared, has the
 * tile controller refresh and removes the cover.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_9_Rock : csEventObjectBase 
{

    public int mRockIndex; 
     
    public csTileMap_6_9_Controller mTileController; 
    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null )
    {
        base.Listener(_tag, _info ); 
        if( _tag == "ACTION")
        {
            AudioController.Play ("sound_3_122_stone" );
            // With mRockIndex 2 the key is "Event_6_9_Rock_Clear_2", so each rock keeps its own
            // flag. A cleared rock only plays the sound.
            string eventState = mInfoController.GetStringData("Event_6_9_Rock_Clear_" + mRockIndex.ToString()); 
            if( eventState == string.Empty )
            {
                mPlayController.ShowMessagePopup(LO.String("text_6_9_3") , this, "EVENT_1" ); 
            }
 
        }
        else if( _tag == "EVENT_1" )
        {
            List<string> actionList = new List<string>();
            actionList.Add( LO.String("text_6_9_4") );
            actionList.Add( LO.SysString("sys_event_nothing") );
            mPlayController.ShowActionPopup( actionList, this, "EVENT_2" ); 
        }
        else if( _tag == "EVENT_2")
        { 
            string result = _info["RESULT"];
            // Only the first choice clears the rock.
            if( result == "0" )
            {
                // 검은색 뒷 배경 
                mPlayController.EnableBlackCoverUnderUI(this, "EVENT_3" ); 
            }
        }
        else if( _tag == "EVENT_3" )
        {
            // The flag is saved only after the cover is up, so the tile controller's refresh
            // happens behind it.
            mInfoController.SetStringData("Event_6_9_Rock_Clear_" + mRockIndex.ToString() , "Y"); 
            mTileController.RefreshState(); 
            // 검은색 뒷배경 제거 
            mPlayController.DisableBlackCoverUnderUI( this, "EVENT_4" ); 
        }
        else if( _tag == "EVENT_4")
        { 
            
        }

    } 
    
}
