/*
 * Sets up this map from saved string flags and reacts to its tile events. CustomStart marks the
 * map visited and starts the floor music. Once the stage-one door flag is "Y", it also opens the
 * crashed-door path, shows the library key until it is taken and starts a lamp flicker. Listener
 * handles the one-time mirror smile scare, the door crash and the mirror break. DarkChange_Toggle
 * and DarkChang_Stop drive the flicker by scheduling each other through Invoke, and OnDisable
 * stops the sound and resets the black background.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTileMap_1_4_Controller : csEventTileMapBase
{
    public GameObject mShadowObj;

    public GameObject mCrashDoorObj;
    public GameObject mBrokenMirrorObj;
    public GameObject mLibraryKeyObject;
    public csTileInfo mTile_7_15_info;

    private bool mAudioBool = false;
    private SpriteRenderer mDarkChangeSpriteRender;

    public override void CustomStart()
	{
        // The "Tilemap_1_4" visit flag is one of the flags csTileMap_1_7_LastAni checks before the
        // final scene can run.
        string mapCheckString = mInfoController.GetStringData("Tilemap_1_4");

        if (mapCheckString == string.Empty)
        {
            mInfoController.SetStringData("Tilemap_1_4", "Y");
        }

        csBGMManager.GetInstance().PlayBGM("BGM_floor_1_Kevin_MacLeod_Night_Music");

        string mirrorBrokenCheckString = mInfoController.GetStringData("Map_1_4_broken_mirror");
        string doorCashCheckString = mInfoController.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK");
        string keyGetCheckString = mInfoController.GetStringData("Map_1_4_Library_Key");
        string vaseCheckString = mInfoController.GetStringData("BROKENVASE");

        if (doorCashCheckString == "Y")
        {
            // Flips every 0.1 s; DarkChang_Stop at 1 s ends this first burst after about ten
            // flips.
            InvokeRepeating("DarkChange_Toggle", 0f, 0.1f);
            Invoke("DarkChang_Stop", 1f);
            mCrashDoorObj.SetActive(true);
            mTile_7_15_info.mEnableMove = true;
            if (keyGetCheckString == string.Empty)
            {
                mLibraryKeyObject.SetActive(true);
            }
            else
            {
                mLibraryKeyObject.SetActive(false);
            }

        }
        else
        {
            mCrashDoorObj.SetActive(false);
        }

        if (mirrorBrokenCheckString == "Y")
        {
            mBrokenMirrorObj.SetActive(true);
        }
        else
        {
            mBrokenMirrorObj.SetActive(false);
        }
	}

    public override void Listener(string _tag="",Dictionary<string,string> _info=null)
    {
        base.Listener(_tag,_info);

        if (_tag == "Arrived_Mirror_Smile")
        {
            string smileCheckString = mInfoController.GetStringData("Map_1_4_Arrived_Mirror_Smile_Done");

            // The Done flag makes the laugh and shadow play only on the first arrival; shadow_Off
            // hides the shadow again 2 s later.
            if (smileCheckString == string.Empty)
            {
                AudioController.Play("sound_4_90_girl_laugh");
                mShadowObj.SetActive(true);
                Invoke ( "shadow_Off", 2f );
                mInfoController.SetStringData("Map_1_4_Arrived_Mirror_Smile_Done", "Y");
            }
        }
        else if (_tag == "Map_1_4_Door_Crach")
        {
            mCrashDoorObj.SetActive(true);
            mInfoController.SetStringData("Map_1_4_Door_Crach", "Y");
        }

        if (_tag == "MIRRORBROKEN")
        {
            string keyGetCheckString = mInfoController.GetStringData("Map_1_4_Library_Key");

            // The mirror breaks only after the library key is taken, and the saved flag lets
            // CustomStart show it broken on later visits.
            if (keyGetCheckString == "Y")
            {
                AudioController.Play("sound_1_07_broken_mirror");
                mBrokenMirrorObj.SetActive(true);
                mInfoController.SetStringData("Map_1_4_broken_mirror", "Y");
            }
        }
    }

    void shadow_Off()
    {
        mShadowObj.SetActive(false);
    }

    void DarkChange_Toggle()
    {
        // mAudioBool starts the lamp sound once per burst rather than on every 0.1 s flip;
        // DarkChang_Stop clears it.
        if (!mAudioBool)
        {
            AudioController.Play("sound_1_25_flashing_lamp");
            mAudioBool = true;
        }
        mDarkChangeSpriteRender = GameObject.Find("BackgroundBlack").GetComponent<SpriteRenderer>();
        // Swaps the background between behind (-1) and in front (40): -1 becomes 40, 40 becomes
        // -1, and any other value becomes -1.
        mDarkChangeSpriteRender.sortingOrder = mDarkChangeSpriteRender.sortingOrder == -1 ? 40 : -1;
    }

    void DarkChang_Stop()
    {
        mAudioBool = false;
        AudioController.Stop("sound_1_25_flashing_lamp");
        CancelInvoke("DarkChange_Toggle");
        mDarkChangeSpriteRender = GameObject.Find("BackgroundBlack").GetComponent<SpriteRenderer>();
        mDarkChangeSpriteRender.sortingOrder = -1;
        // Reschedules itself: after this reset the flicker pauses 1 s, flips for 1 s and stops
        // again, so the cycle repeats while the component runs.
        InvokeRepeating("DarkChange_Toggle", 1f, 0.1f);
        Invoke("DarkChang_Stop", 2f);
    }

    void OnDisable()
    {
        mAudioBool = false;
        AudioController.Stop("sound_1_25_flashing_lamp");

        // mDarkChangeSpriteRender is set only once a flicker has run, so when none started only
        // the sound is stopped.
        if (mDarkChangeSpriteRender != null)
        {
            if (IsInvoking("DarkChange_Toggle"))
            {
                CancelInvoke("DarkChange_Toggle");
            }
            mDarkChangeSpriteRender.sortingOrder = -1;
        }
    }
}
