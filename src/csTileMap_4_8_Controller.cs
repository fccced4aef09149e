/*
 * Shows or hides this map's objects from saved string flags and reacts to tagged events passed to
 * Listener. RefreshState sets the broken glass and the broken water and locks or frees every
 * listed tile. It runs at start and again when "BROKENGLASS" first breaks the glass. On
 * "SettingDoneListener", the shadow crab may be spawned, a shown child animation is hidden with
 * its flag reset to "N", and the music is picked by the monster flags. "EVENT_SHOW_TEXT" reveals
 * the blood text once the button flag is set.
 */
using System.Collections.Generic;
using UnityEngine;
public class csTileMap_4_8_Controller : csEventTileMapBase
{
   
    public GameObject mBrokenGlassObject;
    

    public GameObject mMonster;
    public GameObject mBrokenWaterTile;

    public Animator mChildAnimator;

    public GameObject mBloodText;
    
    public GameObject mCrabObjects;
    
	/// <summary>
	/// Tiles whose mEnableMove RefreshState switches: walkable while the crab flag is not "Y",
	/// blocked once it is.
	/// </summary>
	public List<csTileInfo> mTileContainer = new List<csTileInfo>();
   
	public override void CustomStart()
	{
		base.CustomStart();
		
		RefreshState();  

		//Event_Map_7_Button_Clear:이벤트가 끝난 상태
		string clearEvent = mInfoController.GetStringData("Event_Map_7_Button_Clear");
        
		// Only "Y" shows the child, so the "N" written in Listener behaves like an unset flag
		// here.
		if (clearEvent == "Y")
		{
			mChildAnimator.SetTrigger("show");
        }
        else
        {
            mChildAnimator.SetTrigger("default");
		}


        // _Event_4_9_Button_Clear_BloodACTION: 피표시가 있는 이벤트 처리
        string keyAction = mInfoController.GetStringData ("Event_4_9_Button_Clear_BloodACTION");

		if(keyAction == "Y"){
			mBloodText.SetActive (true);
		} else {
			mBloodText.SetActive (false);
		}

        string followBearMode = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear");
        // Any non-empty value of the follow flag, not only "Y", shows the crab objects.
        if(followBearMode == string.Empty)
        {
            mCrabObjects.SetActive(false);
        }
        else
        {
            mCrabObjects.SetActive(true);
        }
        
    }
	public override void Listener(string _tag, Dictionary<string, string> _info)
	{
		base.Listener(_tag, _info);

		if (_tag == "BROKENGLASS") //이벤트 판넬 통과 하면
        {
			string glassBroken = mInfoController.GetStringData ("Event_4_8_Glass_Is_Broken");
            
			bool HaveItemState = mInfoController.ItemEnableGetState("item_4_10_ice_pick");

			// The glass breaks only once, and only while the player lacks the ice pick; an already
			// set flag keeps the sound from replaying. The broken glass shows at once.
			if (glassBroken == string.Empty && !HaveItemState) { 
				mInfoController.SetStringData("Event_4_8_Glass_Is_Broken", "Y"); // 글래스 깨짐 
				AudioController.Play ("sound_1_53_broken_window");
				RefreshState();
            }
        }
        else if (_tag == "SettingDoneListener")
        {
            CreateShadowCrabMonster();    //게 괴물 나타나게 

            string clearEvent = mInfoController.GetStringData("Event_Map_7_Button_Clear");
            if (clearEvent == "Y")
            {
                // Writing "N" instead of clearing the flag keeps the child hidden on the next
                // start, because CustomStart shows it only for "Y".
                mInfoController.SetStringData("Event_Map_7_Button_Clear", "N"); //이벤트가 넘어 감 새로 시작함
                mChildAnimator.SetTrigger("hide");
            }

            string createBearMode = mInfoController.GetStringData("Event_4_5_CreateMonster_Mode");
            string followBearMode = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear"); 
            // Monster music plays if either flag is exactly "Y"; any other value, including empty,
            // gives the floor music.
            if (createBearMode == "Y" || followBearMode == "Y")
            {
                csBGMManager.GetInstance().PlayBGM("BGM_monster");
            }
            else
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_B3_SiJ_SiJ_Walking_On_The_Oaze");
            }
        }

        else if(_tag == "EVENT_SHOW_TEXT") //문구 타일을 밟았을때 이벤트
        {
            string clearEvent = mInfoController.GetStringData("Event_4_9_Button_Clear");
            
            if(clearEvent == "Y")
            {
                // Storing the flag lets CustomStart keep the blood text visible on later starts.
                // The sound plays each time this tag arrives while the button flag is "Y".
                mInfoController.SetStringData("Event_4_9_Button_Clear_BloodACTION", "Y");
                mBloodText.SetActive(true);
                AudioController.Play("sound_1_10_Bloody");
            }
        }
    }

	public void RefreshState()
	{
		string glassBroken = mInfoController.GetStringData ("Event_4_8_Glass_Is_Broken");
        
		if (glassBroken == "Y") 
		{
			mBrokenGlassObject.SetActive (true);
		}
		else
		{
			mBrokenGlassObject.SetActive (false);
		}



        //Event_4_11_Crab_Crear   BrokenWater 
        string crabClear = mInfoController.GetStringData("Event_4_11_Crab_Crear");
        // Broken water blocks every listed tile. Any other value, including empty, makes them all
        // walkable.
        if (crabClear == "Y") {
			mBrokenWaterTile.SetActive (true);
			for(int i = 0;i<mTileContainer.Count;i++)
			{
				csTileInfo info = mTileContainer[i];
				info.mEnableMove = false;
			}

		}else
		{
			mBrokenWaterTile.SetActive (false);
			for(int i = 0;i<mTileContainer.Count;i++)
			{
				csTileInfo info = mTileContainer[i];
				info.mEnableMove = true;
			}
		}
	}


    public void CreateShadowCrabMonster() {
        string enableMode = mInfoController.GetStringData("Enable_Event_Shadow_Crab_Mode");
        if (enableMode == "Y")  {
            // If mMonster is already set, no new monster is made, so repeated settings events
            // spawn at most one crab.
            if (mMonster != null) return;  

            csPlayGameController game = mPlayObject.GetComponent<csPlayGameController>();
            GameObject player = game.mPlayerObject;


            // The crab is parented under the map container and placed on the player's start tile,
            // and it paths using this object's tile controller.
            mMonster = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("Monster_Follow_Crab_base");
            mMonster.transform.parent = game.mMapContainer.transform;

            csMonsterNavAni monsterNav = mMonster.GetComponent<csMonsterNavAni>();

            monsterNav.mTileController = gameObject.GetComponent<csTileController>();
            monsterNav.mStartPosition = mCharController.mPlayerStartTile;
            mMonster.transform.position = monsterNav.mStartPosition.transform.position;

            csMonsterDirection direction = mMonster.GetComponent<csMonsterDirection>();

            // The crab's direction component follows the player object taken from the game
            // controller.
            direction.mPlayerObject = player;
        }

    }


}
