/*
 * Runs a computer that is powered by using an electric wire and then unlocked with a password. The
 * state_b1_9_computer_on string works as a three-way switch: Y means powered and asks for the
 * password, N means solved, and any other value means never powered. A correct password sets the
 * clear flags and, through the ENDANIM tag, schedules three staged reveals and a reset after four
 * seconds that reruns CustomStart. Unlike most events here, CustomStart and Listener do not call
 * their base versions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class csEvent_2_9_computer : csEventObjectBase
{
    /// <summary>
    /// Receives the on, default or start trigger, depending on the stored power state.
    /// </summary>
    public Animator mComputerAnimator;

    /// <summary>
    /// Three objects hidden at start and shown one after another once the password is solved.
    /// </summary>
    public GameObject mShowType1;
    public GameObject mShowType2;
    public GameObject mShowType3;

    public csEvent_2_9_computer()
    {

    }

    /// <summary>
    /// AllOffEvent also uses this as the reset, so it must match the animator and the three reveal
    /// objects to the stored state. After a solve the state is N, so the reset plays default and
    /// hides all three.
    /// </summary>
    public override void CustomStart()
    {
        string _computerState = mInfoController.GetStringData("state_b1_9_computer_on");

        if(_computerState == "Y")
        {
            mComputerAnimator.SetTrigger("on");
        }
        else
        {
            mComputerAnimator.SetTrigger("default");
        }

        mShowType1.SetActive(false);
        mShowType2.SetActive(false);
        mShowType3.SetActive(false);
    }
    
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
    {
        if(_tag == "ACTION")
        {
            AudioController.Play("sound_2_103_knock_monitor_screen");

            string _computerState = mInfoController.GetStringData("state_b1_9_computer_on");
            if(_computerState == "Y")
            {
                AudioController.Play("sound_5_63_Button_Push");
                mPlayController.ShowPasswordPopup(3, this, "PASSWORD");
            }
            else if(_computerState == "N")
            {
                // In this class, N is written only by the ENDANIM branch after a solve.
                mPlayController.ShowMessagePopup(LO.String("text_2_9_9"), this, "NULL");
            }
            else
            {
                mPlayController.ShowMessagePopup(LO.String("text_2_9_12"), this, "NULL");
            }
        }
        else if(_tag == "ITEMUSE")
        {
            string _item = _info["ITEM"];

            // The wire is the only item handled here. It is consumed, and the stored state becomes
            // Y at once, so the next ACTION asks for the password.
            if(_item == "item_2_8_electric_wire")
            {
                mInfoController.SubItemCount("item_2_8_electric_wire", "1");
                mInfoController.SetStringData("state_b1_9_computer_on", "Y");

                mComputerAnimator.SetTrigger("start");

                AudioController.Play("sound_2_104_2000_hz_beeps");
            }
        }
        else if(_tag == "PASSWORD")
        {
            string _result = _info["RESULT"];
            // Exact string comparison. A wrong entry only shakes the screen and plays the buzzer,
            // and any number of retries is allowed.
            if(_result == "058")
            {
                AudioController.Play("sound_2_86_do");

                //. 2_9_계단올라가는 키 활성화
                mInfoController.SetStringData("Event_2_9_computer_Clear", "Y");

                mPlayController.ShowMessagePopup(LO.String("text_2_9_13"), this, "ENDANIM");

                AudioController.Play("sound_0_17_door_lock_open");
            }
            else
            {
                mPlayController.ShakeScreen(false);
                AudioController.Play("sound_2_87_buzzer");
            }
        }
        else if(_tag == "ENDANIM")
        {
            // Invoke looks the methods up by name, so renaming ShowType_1, ShowType_2, ShowType_3
            // or AllOffEvent stops them running. The reveals come at 0.1, 0.3 and 0.5 seconds, and
            // the reset comes at 4 seconds.
            Invoke("ShowType_1", 0.1f);
            Invoke("ShowType_2", 0.3f);
            Invoke("ShowType_3", 0.5f);

            Invoke("AllOffEvent", 4.0f);

            // Writing N here means a later ACTION shows text_2_9_9 instead of the password popup.
            mInfoController.SetStringData("state_b1_9_computer_on", "N");
            mInfoController.SetStringData("state_Clear_2_9_first_Quest", "Y");
        }
    }

    public void ShowType_1()
    {        
        AudioController.Play("boom_default_1");
        mShowType1.SetActive(true);
    }

    public void ShowType_2()
    {        
        AudioController.Play("boom_default_1");
        mShowType2.SetActive(true);
    }

    public void ShowType_3()
    {        
        AudioController.Play("boom_default_1");
        mShowType3.SetActive(true);
    }

    public void AllOffEvent()
    {
        CustomStart();
    }

}
