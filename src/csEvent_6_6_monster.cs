/*
 * Kills the player on contact while attack mode is on. CustomStart caches the player object and
 * its character controller from the play controller. Each CustomUpdate measures the 2D distance to
 * the player; once it drops below mDistanceOffset, a sound plays and CharacterDie is called.
 * Attack mode is then turned off, so the death fires only once until something sets mIsAttackMode
 * again.
 */
using UnityEngine;
using System.Collections.Generic; 

public class csEvent_6_6_monster : csEventObjectBase 
{
    public GameObject mPlayerObject ;
    public csCharacterController mCharController; 

    public bool mIsAttackMode; 

    public float mDistanceOffset = 0.1f; 


    public override void CustomStart()
    {
        base.CustomStart();

        mPlayerObject = mPlayController.mPlayerObject; 
        mCharController = mPlayerObject.GetComponent<csCharacterController>();

    }
 
    public override void Listener(string _tag, Dictionary<string, string> _info )
    {
        base.Listener(_tag, _info); 

        if( _tag == "ACTION")
        {

        }

    }

    public override void CustomUpdate()
    {
        base.CustomUpdate();

        if( mIsAttackMode == true )
        { 
            float distance = Vector2.Distance(mPlayerObject.transform.position, gameObject.transform.position); 
            if( distance < mDistanceOffset )
            {
                AudioController.Play ("sound_5_93_melting" );
                mCharController.CharacterDie( "Default", 0.5f);
                mIsAttackMode = false; 

            }

        }
    }

}
