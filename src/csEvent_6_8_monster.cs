/*
 * Forwards a kill-done callback to a receiver as the "MonsterKillDone" tag.
 */
using UnityEngine;

public class csEvent_6_8_monster : MonoBehaviour 
{
    public csEventReceiver  mTileController; 


    public void MonsterKillDone()
    {
        mTileController.Listener("MonsterKillDone" ); 
    }

}
