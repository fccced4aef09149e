/*
 * Starts the dark stair background sound when the base class calls CustomStart.
 */
using UnityEngine;

public class csTileMap_1_9_Controller : csEventTileMapBase
{
    public csTileMap_1_9_Controller()
    {
    }
    public override void CustomStart()
    {
        csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");
    }
}
