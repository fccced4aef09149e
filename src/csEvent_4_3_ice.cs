/*
 * Relays three completion callbacks to mTileController as the tags ICE_Drop_type1, ICE_Drop_type2
 * and ICE_Drop_type3, one per method, and keeps no state of its own.
 */
using UnityEngine;

public class csEvent_4_3_ice : MonoBehaviour
{
    public csTileMap_4_3_Controller mTileController;

    public void AnimDoneType1()
    {
        mTileController.Listener("ICE_Drop_type1");
    }

    public void AnimDoneType2()
    {
        mTileController.Listener("ICE_Drop_type2");
    }

    public void AnimDoneType3()
    {
        mTileController.Listener("ICE_Drop_type3");
    }
}
