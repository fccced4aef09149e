/*
 * Starts the dark stair background sound when a SettingDoneListener event reaches this listener.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_2_10_Controller : csEventTileMapBase
{
    public csTileMap_2_10_Controller()
    {
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        // Base handling runs first for every tag, before the sound check.
        base.Listener(_tag, _info);
        if (_tag == "SettingDoneListener")
        {
            csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");
        }
    }
}
