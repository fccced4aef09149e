/*
 * Handles a heart doll that can be picked up once or destroyed with the poison knife. Pickup runs
 * through ACTION, AskGet and Get and is recorded in Get_Item_HeartDoll_5_10. The knife is handled
 * in a separate if after that chain, so ITEMUSE is tested whatever the tag. Effect_ runs 0.3
 * seconds after the knife is used, hiding the heart and showing mBloodEffect.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_10_heart : csEventObjectBase
{
    public GameObject mBloodEffect ;
    public GameObject mHeartObject ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        if ( _tag == "ACTION" )
        {
            string t_get_heart = mInfoController.GetStringData("Get_Item_HeartDoll_5_10") ;
            // Empty means the doll has not been taken; once it is set, ACTION only shows
            // text_5_9_5 with no callback.
            if(t_get_heart == string.Empty)
            {
                AudioController.Play("sound_1_38_doll");
                mPlayController.ShowMessagePopup(
                    LO.String("text_5_9_4"),
                    this,"AskGet") ;
            }
            else
            {
                mPlayController.ShowMessagePopup(
                    LO.String("text_5_9_5"),
                    null,string.Empty) ;
            }
        }
        else if( _tag == "AskGet" )
        {
            List<string> t_action_command_list = new List<string>();
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "Get");
        }
        else if( _tag == "Get" )
        {
            string t_action_result = _info[ "RESULT" ] ;
            // Any RESULT other than "0" leaves the flag empty, so the next ACTION offers the doll
            // again.
            if(t_action_result == "0" )
            {
                mInfoController.SetStringData("Get_Item_HeartDoll_5_10","Y");
                mInfoController.AddItemCount("item_5_9_doll_heart", "1" ) ;
                mInfoController.SetItemDiable("item_5_9_doll_heart") ;   
                // Appends one "Y" to DollCount; an empty value becomes "Y", and "YY" becomes
                // "YYY".
                string t_doll_count = mInfoController.GetStringData("DollCount") ;
                t_doll_count += "Y";
                mInfoController.SetStringData("DollCount", t_doll_count);
                mHeartObject.SetActive(false);
            }
        }
        if(_tag == "ITEMUSE")
        {
            string t_use_item = _info["ITEM"] ;
            // Only the poison knife reacts, and no item count is changed here; Used_Poison_5_10
            // records that it was used.
            if(t_use_item == "item_5_1_poison_knife")
            {
                AudioController.Play("sound_5_102_woman_scream");
                mPlayController.ShowCenterMessageSingle(LO.String("text_5_5_19"),this, string.Empty,"2") ;
                mInfoController.SetStringData("Used_Poison_5_10","Y");
                // Invoke finds Effect_ by its name at runtime, so renaming that method stops the
                // delayed effect without a compile error.
                Invoke("Effect_",0.3f);
            }
        }
    }
    private void Effect_()
    {
        AudioController.Play("sound_5_94_tear");
        mHeartObject.SetActive(false);
        mBloodEffect.SetActive(true);
    }
}
