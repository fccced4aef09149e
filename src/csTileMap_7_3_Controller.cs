/*
 * Chooses this map's music once setup is done and, when the boss danger value is "Y", schedules
 * CreateMonster for 1.5 s later. CreateMonster builds one boss from a prefab, parents it to the
 * map container, puts it on the player's start tile and gives it the player object to pursue.
 */
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class csTileMap_7_3_Controller : csEventTileMapBase
{
    public GameObject mMonster;

    public override void CustomStart()
    {
        base.CustomStart();
    }

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);
        if (_tag == "SettingDoneListener")
        {
            string dangerData = mInfoController.GetStringData("Event_Ending_Boss_Danger_Mode");
            if (dangerData == "Y")
            {
                Invoke("CreateMonster", 1.5f);
                csBGMManager.GetInstance().PlayBGM("BGM_Beethoven_Ode_To_Joy");
            }
            else
            {
                // The bell plays as a sound beside the BGM track.
                AudioController.Play("sound_6_34_tollbell");
                csBGMManager.GetInstance().PlayBGM("BGM_floor_B6_Kevin_MacLeod_Deep_Horrors");
            }
        }
    }

    public void CreateMonster()
    {

        // An existing mMonster reference ends the call, so a second delayed invoke or a repeated
        // settle-done event spawns no extra boss.
        if (mMonster != null)
        {
            return;
        }

        GameObject mapTile = this.gameObject;
        csPlayGameController playController = mPlayObject.GetComponent<csPlayGameController>();
        GameObject player = playController.mPlayerObject;

        mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("MonsterBoss_Base");
        mMonster.transform.parent = playController.mMapContainer.transform;
        // 몬스터 담당 제어
        csMonsterNav monsterNav = mMonster.GetComponent<csMonsterNav>();
        monsterNav.mTileController = mapTile.GetComponent<csTileController>();
        // The start position must be set first, because the following line copies the monster's
        // position from it.
        monsterNav.mStartPosition = mCharController.mPlayerStartTile;
        mMonster.transform.position = monsterNav.mStartPosition.transform.position;

        // 몬스터에 따른 개별 세팅
        csMonsterBossCustom monsterBossCustom = mMonster.GetComponent<csMonsterBossCustom>();
        monsterBossCustom.mPlayerObject = player;
    }
}
