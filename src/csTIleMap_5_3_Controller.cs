/*
 * Sets up a tile map from saved string flags when it starts: the flags choose the background
 * music, the blood and sea effects, a tile event's state and a key animation. When the "Breath"
 * flag is "Y", a countdown appears that reports "CharDie" back to Listener, which kills the
 * character. Once a second, starting after one second, the timer's current count is written under
 * "TileMap_5_TimeCount". It is written again when the component is disabled, so a later start can
 * resume from it.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTIleMap_5_3_Controller : csEventTileMapBase
{
    public Animator mSpitKey;

    public GameObject mBloodEffect;

    public GameObject mBloodSea;

    public csItemHaveEvent mTile_11_14_event;

    public override void CustomStart()
    {

        var playerCollider = mPlayController.mPlayerObject.GetComponent<CircleCollider2D>();
        // Turns off the player's circle collider when this map starts.
        playerCollider.enabled = false;


        string breathMode = mInfoController.GetStringData("Breath");

        string map5_1PasswordSucess = mInfoController.GetStringData("Map5_1_Password_Sucess");

        string dollCount = mInfoController.GetStringData("DollCount");

        string isGetPoison = mInfoController.GetStringData("Get_Item_Poison_5_1");


        if (isGetPoison == "Y")
        {
            csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_Bertrand_DEJEAN_Intro");
            mBloodSea.SetActive(true);
        }
        else
        {
            csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");
        }


        if (dollCount == "YYYYY")
        {
            mBloodEffect.SetActive(true);
        }

        if (map5_1PasswordSucess == "Y")
        {
            mTile_11_14_event.mEventState = "UNLOCK";


            string isGetSpring = mInfoController.GetStringData("Get_Item_Spring_5_3");

            // An empty flag means the spring item has not been taken yet, so the key is spat out
            // with its sound. Otherwise the animator goes straight to its default state.
            if (isGetSpring == string.Empty)
            {
                AudioController.Play("sound_5_91_spit2");
                mSpitKey.SetTrigger("spit");
            }
            else
            {
                mSpitKey.SetTrigger("default");
            }

        }
        else
        {
            mSpitKey.SetTrigger("default");
        }



        

        //숨쉬고있으면 
        if (breathMode == "Y")
        {
            string timeCount = mInfoController.GetStringData("TileMap_5_TimeCount");
            // int.Parse throws if the saved count is empty or not a number, so a count must
            // already be stored whenever breath mode is on.
            int count = int.Parse(timeCount);
            mPlayController.ShowTimerUI(count, this, "CharDie");
           
        }


        InvokeRepeating("TimerSetString", 1f, 1f);
    }

    void TimerSetString()
    {
        int count = mPlayController.mTimerUIController.GetCurrentCount();

        mInfoController.SetStringData("TileMap_5_TimeCount", count.ToString());
    }


    private void OnDisable()
    {
        CancelInvoke("TimerSetString");


        // Saves the count one last time, so the stored value is current even between the
        // once-a-second saves.
        int count = mPlayController.mTimerUIController.GetCurrentCount();

        mInfoController.SetStringData("TileMap_5_TimeCount", count.ToString());

    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);

        if (_tag == "ACTION")
        {
        }

        else if(_tag == "CharDie")
        {
            mCharController.CharacterDie("Default", 0.5f);

        }
        
    }
}
