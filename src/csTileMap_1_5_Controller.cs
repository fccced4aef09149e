/*
 * Runs this map: restores the mop, blood hand and clean-key tile from saved flags, spawns a fish
 * monster when its flag is set, and drives that monster's exit. After ENEMYDIE the monster walks
 * to mEndTileObj_1, then mEndTileObj_2, and each arrival comes back to Listener as END1OK and
 * END2OK before the monster is destroyed. CreateMonsterFish sets charNav, and these steps reuse
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_5_Controller : csEventTileMapBase
{
    //작은 물고기
    GameObject mFishMonsterObject;
    private csMonsterNav charNav;
    public GameObject mEndTileObj_1;
    public GameObject mEndTileObj_2;

    public Animator mCleanDoorAnimator;


    //청소키 사용시 걸어갈 수 있는 곳의 info
    public csTileInfo mTile_7_15_Info;

    public GameObject mMopObject;
    public GameObject mBloodHandObject;


    public override void CustomStart()
    {

        string mCleanKeyUsedString = mInfoController.GetStringData("USEDITEMCLEANKEY");
        string mMopGetCheckString = mInfoController.GetStringData("TILEMAP_1_5_MOP_GET");
        string mCreateFishMonsterString = mInfoController.GetStringData("CREATE_FISH_MONSTER");

        csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");

        if (mCreateFishMonsterString == "Y")
        {
            // The 1.5 s delay runs CreateMonsterFish after map start; it returns early if a
            // monster already exists.
            Invoke("CreateMonsterFish", 1.5f);
        }

        if (mCleanKeyUsedString == "Y")
        {
            mTile_7_15_Info.mEnableMove = true;
        }

        if (mMopGetCheckString == "Y")
        {
            mMopObject.SetActive(false);
            mBloodHandObject.SetActive(true);
        }
    }

    public override void Listener(string _tag="",Dictionary<string,string> _info=null)
    {
        base.Listener(_tag, _info);

        if (_tag == "SHOWBLOODHAND")
        {
            string mMopGetCheckString = mInfoController.GetStringData("TILEMAP_1_5_MOP_GET");
            string mCleanKeyUsedString = mInfoController.GetStringData("USEDITEMCLEANKEY");

            // The blood hand appears only when the mop is taken and the clean key used; its sound
            // plays only if it was hidden before.
            if (mMopGetCheckString == "Y" && mCleanKeyUsedString == "Y")
            {

                string mCleanDoorCheckString = mInfoController.GetStringData("Map_1_5_Door");

                if (!mBloodHandObject.activeSelf)
                {
                    AudioController.Play("sound_1_81_blood2");
                    mBloodHandObject.SetActive(true);
                }

                mBloodHandObject.SetActive(true);

                // If the door was left open, it is closed and its flag cleared to empty, so this
                // happens once per opening.
                if (mCleanDoorCheckString == "Y")
                {
                    AudioController.Play("sound_1_29_bathroom_door");
                    mCleanDoorAnimator.SetTrigger("close");
                    mInfoController.SetStringData("Map_1_5_Door",string.Empty);
                }
            }
        }

        if (_tag == "ENEMYDIE")
        {
            // Without a spawned fish there is no charNav to move, so the event is ignored.
            if (mFishMonsterObject != null)
            {
                charNav.MoveToCurrentPos(mEndTileObj_1, this, "END1OK");
            }
        }
        
        if (_tag == "END1OK")
        {
            charNav.MoveToCurrentPos(mEndTileObj_2, this, "END2OK");
        }
        else if (_tag == "END2OK")
        {
            csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");
            GameObject.Destroy(mFishMonsterObject);
            // Setting "N" stops CustomStart from spawning the fish on later visits.
            mInfoController.SetStringData("CREATE_FISH_MONSTER", "N");
        }

    }

    void CreateMonsterFish()
    {
        if (mFishMonsterObject != null)
        {
            return;
        }

        AudioController.Play("sound_1_26_cg");

        csTileController tileController = mPlayController.mMapContainer.GetComponent<csTileController>();
        GameObject playerObj = mPlayController.mPlayerObject;
        mFishMonsterObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("floor_1_4_fish_enemy_base");
        mFishMonsterObject.transform.parent = mPlayController.mMapContainer.transform;
        csCharacterController characterController = playerObj.GetComponent<csCharacterController>();
        charNav = mFishMonsterObject.GetComponent<csMonsterNav>();
        charNav.mTileController = this.gameObject.GetComponent<csTileController>();
        // The monster starts at tile (1,7) of the map container's tile controller, while its
        // navigation uses the csTileController on this object.
        GameObject startPosTile = tileController.GetGameObjectIndex(1, 7);
        charNav.mStartPosition = startPosTile;
        mFishMonsterObject.transform.position = charNav.mStartPosition.transform.position;
        csMonsterDirection monsterDirection = mFishMonsterObject.GetComponent<csMonsterDirection>();
        monsterDirection.mPlayerObject = playerObj;

        csBGMManager.GetInstance().PlayBGM("BGM_monster");
    }
}
