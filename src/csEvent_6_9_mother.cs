/*
 * An action plays a snort, shows a message and saves "Event_6_9_Clear_Queen_Light" as "Y" right
 * away, before the message closes. When the message replies, the tile controller rechecks the
 * current sight.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_9_mother : csEventObjectBase 
{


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
            AudioController.Play ("sound_6_45_snort" );
            mPlayController.ShowMessagePopup(LO.String("text_6_9_2") , this, "EVENT_1" ); 
            mInfoController.SetStringData("Event_6_9_Clear_Queen_Light", "Y" ); 

        }
        else if( _tag == "EVENT_1" )
        {
            mTileController.CheckCurrentHaveSight(); 
        }
    }

}
