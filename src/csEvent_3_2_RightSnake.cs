/*
 * A snake event whose ACTION does nothing; CharDie kills the player only when the player's current
 * index has y equal to 11.
 */
using UnityEngine;
using System.Collections.Generic;

public class csEvent_3_2_RightSnake : csEventObjectBase
{
    public csEvent_3_2_RightSnake()
    {

    }

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        if(_tag == "ACTION")
        {
                
        }
    }

    public void CharDie()
    {
        // The controller is looked up on the player object on every call, so the player object
        // must carry csCharacterController.
        csCharacterController _char = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
        if(_char.mCurrentIndex.y == 11)
        {
            _char.CharacterDie("Default", 0.5f);
        }
    }

}
