/*
 * Runs a three-question quiz that guards the screwdriver. On the first action, intro lines lead to
 * QuizSetting, which draws three question keys at random from mContainer into mResultList. Each
 * QuizStart checks the last answer, asks the next question through QuizList, and after the third
 * right answer offers the screwdriver. A wrong answer kills the player through CharDie. Taking the
 * screwdriver activates mCloseEyeObject and sets Map_3_6_Quiz, after which actions only show
 * status texts that depend on HammerCount and GETDRIVER_3_6.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// csEvent_3_6_quiz 
/// 5 stage 2(6) 퀴즈. 
/// </summary>
public class csEvent_3_6_quiz : csEventObjectBase {
    /// <summary>
    /// Pool of question keys set in the inspector; QuizList handles only "0" to "9". Drawn keys are
    /// removed, so one instance never draws the same key twice.
    /// </summary>
    public List<string> mContainer = new List<string>();
    /// <summary>
    /// Questions still to ask in the current round, front first; QuizList removes the front entry
    /// as it asks it.
    /// </summary>
    List<string> mResultList = new List<string>();
    /// <summary>
    /// Text keys of the three answer choices for the question being asked, in the order they are
    /// shown.
    /// </summary>
    List<string> mcorrectList = new List<string>();
    public GameObject mCloseEyeObject;
    // Use this for initialization
    public csEvent_3_6_quiz() {

    }

    public override void CustomStart() {
        base.CustomStart();
    }

    // 이벤트 리스너. 
    public override void Listener(string _tag = "", Dictionary<string, string> _info = null) {
        base.Listener(_tag, _info);
        if(_tag == "ACTION") {
            string quizState = mInfoController.GetStringData("Map_3_6_Quiz");
            string hammerCount = mInfoController.GetStringData("HammerCount");
            // Map_3_6_Quiz becomes "Y" only in the CloseEye step, after the screwdriver is taken.
            if(quizState == "Y") {
                if(hammerCount == "T") {
                    mPlayController.ShowMessagePopup(LO.String("text_3_6_58"), null, string.Empty);
                } else {
                    // With HammerCount not "T", the screwdriver offer repeats while GETDRIVER_3_6
                    // is empty; otherwise a plain text shows.
                    string strCheckKey = mInfoController.GetStringData("GETDRIVER_3_6");
                    if(strCheckKey == string.Empty) {
                        mPlayController.ShowMessagePopup(LO.String("text_3_6_46"), this, "AskDriver");
                    } else {
                        mPlayController.ShowMessagePopup(LO.String("text_3_6_48"), null, string.Empty);
                    }
                }
            } else {
                List<string> stringListRet = new List<string>();
                stringListRet.Add(LO.String("text_3_6_1"));
                stringListRet.Add(LO.String("text_3_6_2"));
                stringListRet.Add(LO.String("text_3_6_3"));

                mPlayController.ShowUserMessagePopup(stringListRet, this, "QuizSetting");
            }
        } else if(_tag == "QuizSetting") {
            // Tops mResultList up to three. Entries left over from an unfinished round stay, and
            // only the shortfall is drawn, so mContainer must still hold enough keys or the
            // indexing throws.
            while(mResultList.Count < 3) {
                // The integer form excludes the upper bound, so index is always a valid position
                // in mContainer.
                int index = Random.RandomRange(0, mContainer.Count);
                mResultList.Add(mContainer[index]);
                mContainer.RemoveAt(index);
            }
            // A new round keeps no answer from an earlier one, so the first "QuizStart" (no
            // RESULT, answer "") passes and asks the first question.
            mInfoController.SetStringData("Correct", string.Empty);
            mPlayController.ShowMessagePopup(LO.String("text_3_6_4"), this, "QuizStart");
        } else if(_tag == "QuizStart") {
            bool isCorrect = true;
         
            string answer = string.Empty;
            if(_info != null) {
                answer = _info["RESULT"];
            }

            // The answer is compared with the "Correct" index that QuizList stored for the
            // question just asked, empty before the first; a mismatch leads to "CharDie".
            string correctAnswer = mInfoController.GetStringData("Correct");
            if(answer == correctAnswer) {
                isCorrect = true;
            } else {
                isCorrect = false;
            }
            // After three right answers mResultList is empty, so the fourth QuizStart leads to the
            // screwdriver offer instead of another question.
            if(isCorrect == true) {
                if(mResultList.Count > 0) {
                    QuizList(mResultList[0]);
                } else {
                    mPlayController.ShowMessagePopup(LO.String("text_3_6_46"), this, "AskDriver");
                }
            } else {
                // The CharDie tag is handled by the separate if at the end of Listener, which
                // kills the player.
                mPlayController.ShowMessagePopup(LO.String("text_3_6_45"), this, "CharDie");
            }
        } else if(_tag == "QuizCorrect") {
            // Shows the three answers of the question QuizList just set up; the action popup sends
            // its RESULT back to QuizStart for checking.
            List<string> stringListRet = new List<string>();
            stringListRet.Add(LO.String(mcorrectList[0]));
            stringListRet.Add(LO.String(mcorrectList[1]));
            stringListRet.Add(LO.String(mcorrectList[2]));
            mPlayController.ShowActionPopup(stringListRet, this, "QuizStart");
        }else if (_tag == "AskDriver") {
            mPlayController.ShowMessagePopup(LO.String("text_3_6_59"), this, "AskGetDriver");       
        }else if (_tag == "AskGetDriver") {
            List<string> stringlist = new List<string>();
            stringlist.Add(LO.SysString("sys_event_item_get"));
            stringlist.Add(LO.SysString("sys_event_nothing"));
            mPlayController.ShowActionPopup(stringlist, this, "GetDriver");
        } else if (_tag == "GetDriver") {
            string result = _info["RESULT"];
            if (result == "0") {
                mInfoController.SetStringData("GETDRIVER_3_6", "Y");
                mInfoController.AddItemCount("item_3_6_screwdriver", "1");
                mInfoController.SetItemDiable("item_3_6_screwdriver");
                // Declining leaves Map_3_6_Quiz unset, so the next action starts the quiz again
                // from the intro lines.
                mPlayController.ShowMessagePopup(LO.String("text_3_6_47"), this, "CloseEye");
            }
        } else if (_tag == "CloseEye") {
            mCloseEyeObject.SetActive(true);
            mInfoController.SetStringData("Map_3_6_Quiz", "Y");
        }

        // Kept outside the else-if chain; only the wrong-answer message's callback reaches it.
        if(_tag == "CharDie") {
            csCharacterController chaCon = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
            chaCon.CharacterDie("Default", 0.5f);
        }
    }

    /// <summary>
    /// Sets up question index_: it shows the question text with callback QuizCorrect, loads its
    /// three answer keys, drops it from the front of mResultList and stores the index of the right
    /// choice as Correct. The right index follows the key modulo three, so "4" stores "1" and "9"
    /// stores "0". Keys outside "0" to "9" change nothing.
    /// </summary>
    void QuizList(string index_) {
        if(index_ == "0") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_5"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_6");
            mcorrectList.Add("text_3_6_7");
            mcorrectList.Add("text_3_6_8");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "0");
        } else if(index_ == "1") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_9"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_10");
            mcorrectList.Add("text_3_6_11");
            mcorrectList.Add("text_3_6_12");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "1");
        } else if(index_ == "2") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_13"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_14");
            mcorrectList.Add("text_3_6_15");
            mcorrectList.Add("text_3_6_16");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "2");
        } else if(index_ == "3") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_17"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_18");
            mcorrectList.Add("text_3_6_19");
            mcorrectList.Add("text_3_6_20");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "0");
        } else if(index_ == "4") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_21"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_22");
            mcorrectList.Add("text_3_6_23");
            mcorrectList.Add("text_3_6_24");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "1");
        } else if(index_ == "5") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_25"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_26");
            mcorrectList.Add("text_3_6_27");
            mcorrectList.Add("text_3_6_28");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "2");
        } else if(index_ == "6") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_29"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_30");
            mcorrectList.Add("text_3_6_31");
            mcorrectList.Add("text_3_6_32");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "0");
        } else if(index_ == "7") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_33"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_34");
            mcorrectList.Add("text_3_6_35");
            mcorrectList.Add("text_3_6_36");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "1");
        } else if(index_ == "8") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_37"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_38");
            mcorrectList.Add("text_3_6_39");
            mcorrectList.Add("text_3_6_40");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "2");
        } else if(index_ == "9") {
            mcorrectList.Clear();
            mPlayController.ShowMessagePopup(LO.String("text_3_6_41"), this, "QuizCorrect");
            mcorrectList.Add("text_3_6_42");
            mcorrectList.Add("text_3_6_43");
            mcorrectList.Add("text_3_6_44");
            mResultList.RemoveAt(0);
            mInfoController.SetStringData("Correct", "0");
        }
    }
}
