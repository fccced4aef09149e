/*
 * Writes "N" into the shared monster flag on start and picks the music from the boss-mode flag
 * once setup is done. With "N", BeginCreatMonsterZombie in the 6_11 map returns early and each
 * CreatMonsterZombie finds no "Y", so no zombie spawns.
 */
#region

using System.Collections.Generic;

#endregion


public class csTileMap_6_12_Controller : csEventTileMapBase
{
    /// <summary>
    ///     Use this for initialization
    /// </summary>
    public override void CustomStart()
    {
        base.CustomStart();
        mInfoController.SetStringData("Event_6_11_BeginMonsterCreated", "N");
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "SettingDoneListener")
        {
            var isBoss = mInfoController.GetStringData("Event_Ending_Boss_Danger_Mode");
            if (isBoss == "Y")
            {
                csBGMManager.GetInstance().PlayBGM("BGM_Beethoven_Ode_To_Joy");
            }
            else
            {
                csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");
            }
        }
    }
}
