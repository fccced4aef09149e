/*
 * Drives the doll table puzzle through stages read from saved string data. Until all five doll
 * parts are placed, ACTION shows a prompt. Each part is placed through ITEMUSE, and
 * IsCurrentItemUsed records it and reports the call that places the fifth, which starts the
 * DollAni chain that offers the poison knife. Once LastAniEnd is set, ACTION plays the broken-doll
 * sequence that yields item_5_1_B5_key. Listener holds two if-else chains, the second starting at
 * ITEMUSE, so each tag is tested against both.
 */
using UnityEngine;
using System.Collections.Generic;
using P31RestKit;

public class csEvent_5_1_table : csEventObjectBase
{
    /// <summary>
    /// Shown when the doll is assembled and hidden when it breaks in BrokenDoll_.
    /// </summary>
    public GameObject mStandDollObejct ;
    public GameObject mBrokenDollObject ;
    /// <summary>
    /// Shown in place of the broken doll once the B5 key has been taken in LastGet.
    /// </summary>
    public GameObject mNotKeyDollObject ;
    public override void CustomStart ()
    {
        base.CustomStart () ;
    }
    public override void Listener (string _tag = "", Dictionary<string, string> _info = null)
    {
        
        if ( _tag == "ACTION" )
        {
            // No code in this class writes LastAniEnd; any non-empty value switches ACTION to the
            // broken-doll stage.
            string t_last_ani_end = mInfoController.GetStringData("LastAniEnd");
            if(t_last_ani_end == string.Empty)
            {
                string t_useAllDoll = mInfoController.GetStringData("Used_Item_AllDoll") ;
                string t_get_poison= mInfoController.GetStringData("Get_Item_Poison_5_1");
                // Only an empty value and "Y" are handled for Used_Item_AllDoll and
                // Get_Item_Poison_5_1; any other stored value makes ACTION show nothing.
                if(t_useAllDoll == string.Empty)
                {
                    mPlayController.ShowMessagePopup(LO.String("text_5_1_1"), this, "AskCheck") ;
                }
                else if(t_useAllDoll == "Y")
                {
                    if(t_get_poison == string.Empty)
                    {
                        List<string> t_list = new List<string>() ;
                        t_list.Add(LO.String("text_5_1_10")) ;
                        t_list.Add(LO.String("text_5_1_11")) ;
                        t_list.Add(LO.String("text_5_1_12")) ;
                        t_list.Add(LO.String("text_5_1_13")) ;
                        
                        // Same four lines and DollAni_1 callback as the ITEMUSE path, so a player
                        // who declined the knife can come back and reach the get choice again.
                        mPlayController.ShowCenterMessageMulti(t_list, this, "DollAni_1","1") ;
                    }
                    else if(t_get_poison == "Y")
                    { 
                           // Once the knife has been taken, only text_5_1_15 is shown, with no
                           // callback.
                           mPlayController.ShowCenterMessageSingle(LO.String("text_5_1_15"), this, string.Empty, "1");
                    }
                }
            }
            else
            {
                string t_get_B5_key= mInfoController.GetStringData("Get_Item_B5_key");
                // An empty flag replays the whole broken-doll sequence; once it is "Y", only
                // text_5_1_20 is shown.
                if(t_get_B5_key == string.Empty) 
                {
                    List<string> t_list = new List<string>() ;
                    t_list.Add(LO.String("text_5_1_16")) ;
                    t_list.Add(LO.String("text_5_1_17")) ;
                    t_list.Add(LO.String("text_5_1_18")) ;
                    mPlayController.ShowCenterMessageMulti(t_list, this, "BrokenDoll","1") ;
                }
                else if(t_get_B5_key == "Y")
                {
                    mPlayController.ShowMessagePopup(LO.String("text_5_1_20"), null, string.Empty) ;
                }
            }
        }
        else if(_tag == "AskCheck")
        {
            List<string> t_action_command_list = new List<string>() ;
            t_action_command_list.Add( LO.SysString("sys_event_confirmation") ); 
            t_action_command_list.Add( LO.SysString("sys_event_nothing") ); 
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "Check") ;     
        }
        else if( _tag == "Check")
        {
            // Only the first choice shows text_5_1_2.
            string t_action_result = _info[ "RESULT" ] ;
            // Any other RESULT shows nothing; the prompt can be repeated through ACTION.
            if(t_action_result == "0" )
            {
                mPlayController.ShowMessagePopup(LO.String("text_5_1_2"), null, string.Empty) ;    
            }
        }
        else if(_tag == "BrokenDoll")
        {
            AudioController.Play("sound_2_16_laugh");
            // The trailing underscore keeps this tag apart from BrokenDoll; BrokenDoll always
            // comes before BrokenDoll_ in this chain of callbacks.
            mPlayController.ShowCenterMessageSingle(LO.String("text_5_1_19"),this, "BrokenDoll_","1") ;
        }
        else if(_tag == "BrokenDoll_")
        {
            AudioController.Play("sound_5_82_rock_fall");
            // Swaps the standing doll for the broken one before offering the key.
            mStandDollObejct.SetActive(false);
            mBrokenDollObject.SetActive(true);
            mPlayController.ShowMessagePopup(LO.String("text_5_1_22"),this, "AskLastGet") ; 
        }
        else if(_tag == "AskLastGet")
        {
            List<string> t_action_command_list = new List<string>();
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "LastGet");
        }
        else if(_tag == "LastGet" )
        {
            string t_action_result = _info[ "RESULT" ] ;
            // Choosing nothing leaves Get_Item_B5_key empty, so the next ACTION starts again from
            // text_5_1_16.
            if(t_action_result == "0" )
            {
                mInfoController.AddItemCount("item_5_1_B5_key", "1" ) ;
                mInfoController.SetItemDiable("item_5_1_B5_key") ;
                mInfoController.SetStringData("Get_Item_B5_key","Y");
                mBrokenDollObject.SetActive(false);
                mNotKeyDollObject.SetActive(true);   
                mPlayController.ShowMessagePopup(LO.String("text_5_1_20"), null, string.Empty) ;
            }
        }
        // Starts the second chain; every tag is tested here again after the first chain.
        if ( _tag == "ITEMUSE" )
        {
            string t_item = _info["ITEM"];
            
            // True only on the call that places the last of the five parts, so this intro starts
            // once from ITEMUSE; repeated or unrelated items return false and show nothing.
            if(IsCurrentItemUsed(t_item) == true)
            {
                // Shows the assembled doll before the centre messages begin.
                mStandDollObejct.SetActive(true);
                
                List<string> t_list = new List<string>() ;
                t_list.Add(LO.String("text_5_1_10")) ;
                t_list.Add(LO.String("text_5_1_11")) ;
                t_list.Add(LO.String("text_5_1_12")) ;
                t_list.Add(LO.String("text_5_1_13")) ;
                
                mPlayController.ShowCenterMessageMulti(t_list, this, "DollAni_1","1") ;
            }
        }
        else if(_tag == "DollAni_1")
        {
            mPlayController.ShowCharacterMessagePopup(
                LO.String("text_5_2_1"),
                "ari_basic",this,"DollAni_2") ;
        }
        else if(_tag == "DollAni_2")
        {
            mPlayController.ShowCenterMessageSingle(LO.String("text_5_1_14"),this, "DollAni_3","1") ;
        }
        else if(_tag == "DollAni_3")
        {
            mPlayController.ShowMessagePopup(LO.String("text_5_1_21"),this, "DollAni_4") ;
        }
        else if(_tag == "DollAni_4" )
        {
            
            List<string> t_action_command_list = new List<string>();
            t_action_command_list.Add( LO.SysString("sys_event_item_get") );
            t_action_command_list.Add( LO.SysString("sys_event_nothing") );
            
            // Get takes the knife on RESULT "0"; any other result leaves Get_Item_Poison_5_1
            // empty.
            mPlayController.ShowActionPopup(t_action_command_list,
                                            this , "Get");
        }
            
        else if( _tag == "Get" )
        {
            string t_action_result = _info[ "RESULT" ] ;
            if(t_action_result == "0" )
            {
                // Setting this flag makes ACTION show only text_5_1_15 from then on.
                mInfoController.SetStringData("Get_Item_Poison_5_1","Y");
                mInfoController.AddItemCount("item_5_1_poison_knife", "1" ) ;
                mInfoController.SetItemDiable("item_5_1_poison_knife") ;
                mPlayController.ShowCenterMessageSingle(LO.String("text_5_1_15"), this, string.Empty,"1") ;
            }
        }
    }
    /// <summary>
    /// Places one doll part and returns true only when this call makes all five Used_Item_*Doll
    /// flags "Y" for the first time. For example, with head, arms, body and legs already placed,
    /// passing item_5_9_doll_heart sets the last flag, finds Used_Item_AllDoll empty, sets it and
    /// returns true; a later call finds it set and returns false. An unknown key changes nothing.
    /// </summary>
    private bool IsCurrentItemUsed(string itemKey)
    {
        string t_head = mInfoController.GetStringData("Used_Item_HeadDoll");
        string t_arms = mInfoController.GetStringData("Used_Item_ArmsDoll");
        string t_body = mInfoController.GetStringData("Used_Item_BodyDoll");
        string t_legs = mInfoController.GetStringData("Used_Item_LegsDoll");
        string t_heart= mInfoController.GetStringData("Used_Item_HeartDoll");
        if (itemKey == "item_5_8_doll_head")
        {
            // Acts only while the flag is empty, so each part is taken from the inventory at most
            // once.
            if (t_head == string.Empty)
            {   
                AudioController.Play("sound_2_42_pick_up_set_down");
                mInfoController.SetStringData("Used_Item_HeadDoll","Y");   
                mInfoController.SubItemCount("item_5_8_doll_head","1");
            }
        }
        else if(itemKey == "item_5_5_doll_arms")
        {
            if(t_arms == string.Empty)
            {
                AudioController.Play("sound_2_42_pick_up_set_down");
                mInfoController.SetStringData("Used_Item_ArmsDoll","Y");
                mInfoController.SubItemCount("item_5_5_doll_arms","1");
            }
        }
        else if(itemKey == "item_5_7_doll_body")
        {
            if(t_body == string.Empty)
            {
                AudioController.Play("sound_2_42_pick_up_set_down");
                mInfoController.SetStringData("Used_Item_BodyDoll","Y");
                mInfoController.SubItemCount("item_5_7_doll_body","1");
            }
            
        }
        else if(itemKey == "item_5_6_doll_legs")
        {
            if(t_legs == string.Empty)
            {
                AudioController.Play("sound_2_42_pick_up_set_down");
                mInfoController.SetStringData("Used_Item_LegsDoll","Y");
                mInfoController.SubItemCount("item_5_6_doll_legs","1");
            }
            
        }
        else if(itemKey == "item_5_9_doll_heart")
        {
            if(t_heart == string.Empty)
            {
                AudioController.Play("sound_2_42_pick_up_set_down");
                mInfoController.SetStringData("Used_Item_HeartDoll","Y");
                mInfoController.SubItemCount("item_5_9_doll_heart","1");
            }
        }
        // Read again because the branch above may have just set one of the flags.
        t_head = mInfoController.GetStringData("Used_Item_HeadDoll");
        t_arms = mInfoController.GetStringData("Used_Item_ArmsDoll");
        t_body = mInfoController.GetStringData("Used_Item_BodyDoll");
        t_legs = mInfoController.GetStringData("Used_Item_LegsDoll");
        t_heart= mInfoController.GetStringData("Used_Item_HeartDoll");
        if ( t_head == "Y" && t_arms == "Y" && t_body == "Y" && t_legs == "Y" && t_heart == "Y")
        {   
            string t_UsedAllCheck = mInfoController.GetStringData("Used_Item_AllDoll") ;
            // Used_Item_AllDoll latches; once it is set, every later call returns false even with
            // all parts placed.
            if(t_UsedAllCheck == string.Empty)
            {
                mInfoController.SetStringData("Used_Item_AllDoll", "Y");
                return true ;               
            }
            return false;
        }
        return false;
    }
}
