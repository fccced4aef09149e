/*
 * Sets up this map from saved flags: the display cabinet, showcase, juice, counter entrance and
 * two tile gates, plus the store door event on tile 7,21. When the all-maps flag is set, it also
 * spawns a foot monster, which keeps tile 7,21 locked until the monster's death flag is saved.
 * Listener forwards AllMapCheck to csTileMap_1_7_LastAni on the same object and toggles the revive
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_7_Controller : csEventTileMapBase
{
    GameObject mFootMonsterObject;

    [SerializeField]
    private Animator  mDisplayAnimator;


    public csItemHaveEvent mTile_7_21_Event;
    public GameObject mShowcaseObj;

    public GameObject mJuiceObject;
    public GameObject mBrokenJuiceObject;
    public GameObject mCounterEnterObject; 
    public csTileInfo mTile_5_15_info;  
    public csTileInfo mTile_8_5_info;  

    public override void CustomStart()
    {

        string mGetKnifeString = mInfoController.GetStringData("STAGEONESTART");
        string mGetCookieString = mInfoController.GetStringData("GETCOOKIE");
        string mDoorLockString = mInfoController.GetStringData("LOCK_CafeDoor_UNLOCK");
        string mUnLockStoreString = mInfoController.GetStringData("UnLockStoreDoor");
        string mCrashDisplayString = mInfoController.GetStringData("CRASHDISPLAY");
        string mAllMapCheckString = mInfoController.GetStringData("AllMapFootMonster");

        if (mCrashDisplayString == "Y")
        {
            mDisplayAnimator.SetTrigger("crash");
        }
        else
        {
            mDisplayAnimator.SetTrigger("default");
        }

        if (mGetKnifeString == string.Empty)
        {
            mShowcaseObj.SetActive(false);
        }
        else
        {
            mShowcaseObj.SetActive(true);
        }

        // Once the cookie is taken, the juice shows broken and tile 8,5 loses its event.
        if (mGetCookieString == string.Empty)
        {
            mJuiceObject.SetActive(true);
            mBrokenJuiceObject.SetActive(false);
        }
        else
        {
            mTile_8_5_info.mHaveEvent = false;
            mJuiceObject.SetActive(false);
            mBrokenJuiceObject.SetActive(true);
        }

        // After the cafe door is unlocked, tile 7,21 stays a LOCK event until UnLockStoreDoor is
        // saved, then becomes an UNLOCK door.
        if (mDoorLockString == "Y")
        {
            if(mUnLockStoreString == string.Empty)
            {
                mTile_7_21_Event.mEventState = "LOCK";
                mTile_7_21_Event.mEventType = "EVENT";
            }
            else
            {
                mTile_7_21_Event.mEventState = "UNLOCK";
                mTile_7_21_Event.mEventType = "DOOR";
            }
            mCounterEnterObject.SetActive(false);
            // A crashed display blocks tile 5,15 and removes its event; otherwise the tile is
            // walkable and keeps its event.
            if(mCrashDisplayString == "Y")
            {
                mTile_5_15_info.mEnableMove = false;
                mTile_5_15_info.mHaveEvent = false;
            }
            else
            {
                mTile_5_15_info.mEnableMove = true;
                mTile_5_15_info.mHaveEvent = true;
            }
        }

        csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");

        // This runs after the door block, so its LOCK or UNLOCK overrides the state set there,
        // while mEventType keeps whatever value it already had.
        if (mAllMapCheckString == "Y")
        {
            //마지막 연출
            //*****************************출현
            string mFootDie = mInfoController.GetStringData("FootMonsterDie");

            if (mFootDie == string.Empty)
            {
                // The monster appears 1 s after start; CreateMonsterFoot returns early if one
                // already exists.
                Invoke("CreateMonsterFoot", 1f);     
                mTile_7_21_Event.mEventState = "LOCK";
            }
            else
            {
                mTile_7_21_Event.mEventState = "UNLOCK";
            }
        }
    }

    public override void Listener(string _tag="",Dictionary<string,string> _info=null)
    {
        base.Listener(_tag,_info);

        if(_tag == "AllMapCheck")
        {
            // GetComponent looks only on this GameObject; LastAni's own flags decide whether the
            // final scene actually runs.
            csTileMap_1_7_LastAni lastAni = this.gameObject.GetComponent<csTileMap_1_7_LastAni>();
            lastAni.Listener("ACTION",null);
        }

        if (_tag == "REVIVE")
        {
            string mKnifeGetCheckString = mInfoController.GetStringData("Map_1_7_rusty_knife_Get");

            // REVIVE flips REVIVE_CHAR only when the rusty knife is taken: empty becomes "Y", and
            // any other value becomes empty.
            if (mKnifeGetCheckString == "Y")
            {
                string reviveData = mInfoController.GetStringData("REVIVE_CHAR");

                if (reviveData == string.Empty)
                {
                    mInfoController.SetStringData("REVIVE_CHAR", "Y");

                }
                else
                {
                    mInfoController.SetStringData("REVIVE_CHAR", string.Empty);
                }
            }
        }
    }

    void CreateMonsterFoot()
    {
        if (mFootMonsterObject != null)
        {
            return;
        }

        // The foot monster spawns on the tile where the player started this map, so it appears at
        // the player's entry point.
        GameObject checkTile = mCharController.mPlayerStartTile;

        csTileController tileController = mPlayController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObj = mPlayController.mPlayerObject;
        mFootMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("All_Map_Foot_Monster_base");
        mFootMonsterObject.transform.parent = mPlayController.mMapContainer.transform;
        csCharacterController characterController = playerObj.GetComponent<csCharacterController>();
        csMonsterNav charNav = mFootMonsterObject.GetComponent<csMonsterNav>();
        charNav.mTileController = this.gameObject.GetComponent<csTileController>();
        charNav.mStartPosition = checkTile;
        mFootMonsterObject.transform.position = charNav.mStartPosition.transform.position;
        csMonsterDirection monsterDirection = mFootMonsterObject.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObj;

        // CREATE_FOOT_MONSTER records that the monster has been spawned.
        mInfoController.SetStringData("CREATE_FOOT_MONSTER", "Y");

        csBGMManager.GetInstance().PlayBGM("BGM_monster");
    }
}
