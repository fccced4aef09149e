/*
 * Public hooks that forward a HammerDrop tag, with null info, to the tile controller and play the
 * hammer drop sound.
 */
using UnityEngine;

public class csEvent_2_8_screen_anim : MonoBehaviour
{
    public csTileMap_2_8_Controller mTileController;

    public void HammerDrop()
    {
        mTileController.Listener("HammerDrop", null);
    }

    public void HammerDropSound()
    {
        AudioController.Play("sound_2_102_drop_hammer");
    }
}
