/*
 * Plays the first-floor ending scene once every checked first-floor map has been visited, then
 * loads map 1-1 and marks the prologue complete. Start decides whether the scene is due and where
 * the player walks, and csTileMap_1_7_Controller sends ACTION to begin it. Each step ends in a
 * delay or a callback that returns a LASTANI tag to Listener, so the steps run as a fixed chain.
 * The chain goes: message, walk, screen shake and shadow, question, siren and walk, then map load.
 */
using UnityEngine;
using System.Collections.Generic;


public class csTileMap_1_7_LastAni : csEventReceiver
{
    csGameInfoController mInfoController;
    csPlayGameController mPlayGameController;

    public GameObject mChildObject;

	void Start ()
	{

        GameObject playController = GameObject.Find("PlayGameController");

        mInfoController = playController.GetComponent<csGameInfoController>();

        mPlayGameController = playController.GetComponent<csPlayGameController>();

        // This flag is read only here, so Listener's check uses its value at map start.
        mLastAniEnd = mInfoController.GetStringData("PROLOGUECOMPLETION");

	    if(mLastAniEnd == string.Empty)
	    {
            // Checks the visit flags of maps 1-1 to 1-8 except 1-5 and 1-7; the first unvisited
            // map stops the scan, so mAllMapCheck is set only if all six are visited.
            for (int i = 1; i < 9; i++)
            {
                if (i == 7 || i == 5)
                    continue;

                string mapName = "Tilemap_1_" + i.ToString();
                string mapCheckString = mInfoController.GetStringData(mapName);

                if(mapCheckString == string.Empty)
                {
                    break;
                }
                if(i == 8 && mapCheckString != string.Empty)
                {
                    mAllMapCheck = "Y";

                    csCharacterController characterController = mPlayGameController.mPlayerObject.GetComponent<csCharacterController>();
                    GameObject curPosTile = characterController.GetTileForCurrentDirection();

                    string[] objectName = { "EVENT_object_name_7_19", "EVENT_object_name_10_5" };

                    // Facing the 7,19 event object puts the walk start at (15,7) facing LEFT; any
                    // other tile gives (9,7) facing RIGHT.
                    if (curPosTile.name.Equals(objectName[0]))
                    {
                        mCharStartPos = new Vector2(15f, 7f);
                        mCharDir = "LEFT";
                    }
                    else
                    {
                        mCharStartPos =new Vector2(9f, 7f);
                        mCharDir = "RIGHT";
                    }

                    mcharEndPos = new Vector2(5f, 11f);
                }
            }
	    }
	}

    string mAllMapCheck = string.Empty;
    string mLastAniEnd = string.Empty;

    public override void Listener(string _tag="",Dictionary<string,string> _info=null)
    {
        
        if (_tag == "ACTION")
        {
            // Without the all-maps check, or after the prologue is complete, ACTION does nothing.
            if (mAllMapCheck == "Y" && mLastAniEnd == string.Empty)
            {
                mChildObject.SetActive(true);
                mPlayGameController.HideKeyPad();
                mPlayGameController.ShowEmotionPopup( csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayGameController.mPlayerObject, 0.3f);
                Invoke("LASTANI1", 1f);
            }
        }
        else if (_tag == "LASTANI2")
        {
            mPlayGameController.HideKeyPad();
            csCharacterNav characterNav = mPlayGameController.mPlayerObject.GetComponent<csCharacterNav>();
            characterNav.MoveAndShowDirection(mCharStartPos,mCharDir ,this, "LASTANI3");
        }
        else if (_tag == "LASTANI3")
        {
            mPlayGameController.HideKeyPad();
            // After 2 s, screenShake shakes the screen, shows the shadow and opens a popup that
            // returns LASTANI4.
            Invoke("screenShake", 2f);
            
        }
        else if (_tag == "LASTANI4")
        {
            mPlayGameController.HideKeyPad();
            mPlayGameController.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, mPlayGameController.mPlayerObject, 0.3f);
            Invoke("LASTANI5", 1f);
        }
        else if (_tag == "LASTANIL6")
        {
            // The tag "LASTANIL6" must match the one passed in LASTANI5; the siren started there
            // is stopped before the map load.
            AudioController.Stop("sound_1_08_nuke_alert_tone");

            Dictionary<string, string> currentLoad = new Dictionary<string, string>();
            currentLoad["NAME"] = "TileMap_1_1_generated";
            currentLoad["UserCurrentMapDirection"] = "DOWN";
            currentLoad["UserCurrentMapPosX"] = "17";
            currentLoad["UserCurrentMapPosY"] = "5";
            // The saved position sends the player to tile (17,5) of map 1-1 facing DOWN.
            mPlayGameController.mCurrentPlayerInfoDic = currentLoad;

            mPlayGameController.mIsLoadMode = "currentload";
            mPlayGameController.CurrentLoadMap();
            // Saving PROLOGUECOMPLETION keeps Start from arming the scene again.
            mInfoController.SetStringData("PROLOGUECOMPLETION", "Y");

        }
    }

    void LASTANI1()
    {
        mPlayGameController.HideKeyPad();
        mPlayGameController.ShowCenterMessageSingle(LO.String("text_1_7_2"),this,"LASTANI2",string.Empty);
    }

    void LASTANI5()
    {
        mChildObject.SetActive(false);
        
        mPlayGameController.HideKeyPad();
        //사이렌 & 부저 울림
        AudioController.Play("sound_1_08_nuke_alert_tone");
        csCharacterNav characterNav = mPlayGameController.mPlayerObject.GetComponent<csCharacterNav>();
        // The player walks to (5,11) with the siren playing, and arrival calls back with
        // LASTANIL6.
        characterNav.MoveAndShowDirection(mcharEndPos, "DOWN", this, "LASTANIL6");

    }

    /// <summary>
    /// Field initializers run before Start, so these zero values remain only when Start never finds
    /// all six maps visited.
    /// </summary>
    Vector2 mCharStartPos = Vector2.zero;
    Vector2 mcharEndPos = Vector2.zero;
    string mCharDir = string.Empty;


    void screenShake()
    {
        AudioController.Play("sound_2_09_door_kung");
        //화면 쉐이킹
        mPlayGameController.ShakeScreen(false);
        //검은 사용자 출현
        mPlayGameController.SetEnableShadow(true);
        mPlayGameController.ShowMessagePopup(LO.String("text_1_7_3"), this, "LASTANI4");
    }
}
