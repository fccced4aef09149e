/*
 * On start, plays the dark stair sound and takes one respirator item.
 */
using UnityEngine;

public class csTileMap_5_11_Controller : csEventTileMapBase
{
    public override void CustomStart()
    {

       csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");

       mInfoController.SubItemCount("item_5_1_respirator", "1");

    }
   
   
}
