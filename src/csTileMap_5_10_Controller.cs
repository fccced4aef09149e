/*
 * On entering the map, starts a heartbeat background and a shark sound, resumes the breath timer
 * when the "Breath" flag is "Y", and sets the heart, frame and blood effect from item flags. The
 * timer's "CharDie" callback reaches Listener, which kills the character. The shark sound is
 * stopped when the component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_5_10_Controller : csEventTileMapBase
{
    public GameObject mHeartObject;
    public GameObject mFrameObject;

    public GameObject mBloodEfect;
    public override void CustomStart()
    {


        csBGMManager.GetInstance().PlayBGM("BGS_thenudo_heart_beat");
        AudioController.Play("sound_5_98_shark");

        string breathMode = mInfoController.GetStringData("Breath");

        if(breathMode == "Y")
        {
            mPlayController.ShowTimerResume(this, "CharDie");
        }


        string getItemHeart = mInfoController.GetStringData("Get_Item_HeartDoll_5_10");
        string getItemPosion = mInfoController.GetStringData("Get_Item_Poison_5_1");
        string usedPoison = mInfoController.GetStringData("Used_Poison_5_10");
     


        if (getItemHeart == "Y")
        {
            // The heart is only ever hidden here, once it has been taken; otherwise it keeps its
            // scene state.
            mHeartObject.SetActive(false);
        }

        if(getItemPosion == "Y")
        {
            mFrameObject.SetActive(true);
        }

        if(usedPoison == "Y")
        {
            mBloodEfect.SetActive(true);
        }

       var playerCollider = mPlayController.mPlayerObject.GetComponent<CircleCollider2D>();
        // Turns the player's circle collider back on when this map starts.
        playerCollider.enabled = true;


    }

    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        base.Listener(_tag, _info);
        
        if(_tag == "ACTION")
        {
        }
        else if(_tag == "CharDie")
        {
            mCharController.CharacterDie("Default", 0.5f);
        }
    }


    private void OnDisable()
    {
        if (AudioController.IsPlaying("sound_5_98_shark")) AudioController.Stop("sound_5_98_shark");
    }
}
