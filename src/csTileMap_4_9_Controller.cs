/*
 * Shows this map's broken glass, key case and large glass from saved flags, and locks the listed
 * tiles once a button event is done. RefreshState applies the flags at start, and on
 * "SettingDoneListener" the music is chosen by the monster flags. DropCrabToKill activates a crab,
 * which CustomUpdate then moves toward the character each frame, killing it on contact.
 */
using System.Collections.Generic;
using UnityEngine;

public class csTileMap_4_9_Controller : csEventTileMapBase
{



    public GameObject mObjectBrokenGlass;

    public GameObject mKillCrabObject;


    public GameObject mBrokenKeyCase;
    public GameObject mBrokenLargeGlass;


    public List<csTileInfo> mTileContainer = new List<csTileInfo>();

    public override void CustomStart()
    {
        base.CustomStart();
        RefreshState();
    }
    

    public override void Listener(string _tag, Dictionary<string, string> _info)
    {
        base.Listener(_tag, _info);

        if (_tag == "SettingDoneListener")
        {
            string createBearMode = mInfoController.GetStringData("Event_4_5_CreateMonster_Mode");
            string followBearMode = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear");
            if (createBearMode == "Y" || followBearMode == "Y")
            {
                csBGMManager.GetInstance().PlayBGM("BGM_monster");
            }
            else
            {
                csBGMManager.GetInstance().PlayBGM("BGM_floor_B3_SiJ_SiJ_Walking_On_The_Oaze");
            }
        }

    }


	public void RefreshState()
	{
		string keyEvent = mInfoController.GetStringData ("Event_Map_7_Button_Clear");

		// Any non-empty value of the button flag, not only "Y", shows the broken glass, blocks
		// every listed tile and marks each one as having an event.
		if (keyEvent == string.Empty)
		{
			mObjectBrokenGlass.SetActive(false);

			for(int i = 0;i< mTileContainer.Count;i++)
			{
				csTileInfo info = mTileContainer[i];
				info.mEnableMove =true;
				info.mHaveEvent =false;
			}
		}
		else
		{
           
            mObjectBrokenGlass.SetActive(true);

			for(int i = 0;i< mTileContainer.Count;i++)
			{
				csTileInfo info = mTileContainer[i];
				info.mEnableMove =false;
				info.mHaveEvent =true;
			}
        }





        string followBearMode = mInfoController.GetStringData("Event_DangerMode_Floor_Follow_Bear");

        // The key case and the large glass appear together whenever the follow flag is non-empty.
        if (followBearMode == string.Empty)
        {
            mBrokenKeyCase.SetActive(false);
            mBrokenLargeGlass.SetActive(false);
        }
        else
        {
            mBrokenKeyCase.SetActive(true);
            mBrokenLargeGlass.SetActive(true);
        }
    }

    //게 떨어짐

    public void DropCrabToKill() 
    {

        mKillCrabObject.SetActive(true);

       
    }

    public override void CustomUpdate()
    {
        base.CustomUpdate();

        if (mKillCrabObject.activeSelf)
        {
            // Moves at most 20 units per second and stops exactly on the target, so it ends up
            // inside the 0.2 distance check rather than passing over it.
            mKillCrabObject.transform.position = Vector2.MoveTowards(mKillCrabObject.transform.position, mCharController.transform.position, Time.deltaTime * 20);


            float dis = Vector2.Distance(mKillCrabObject.transform.position, mCharController.transform.position);


            // The kill happens only while the character is enabled; until the crab is close,
            // nothing happens.
            if(dis < 0.2f && mCharController.mIsEnable)
            {
                mCharController.CharacterDie("Default",0.5f);
                mPlayController.ShakeScreen(false);
            }
        }

    }
        
}
