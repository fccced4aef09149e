/*
 * Handles knife use on tiles that the moving frame (csEvent_5_frameMove) visits. The poison knife
 * only works while "Dead_Map_5_6" and "Used_Poison_5_6" are both empty and the frame currently
 * sits on this object or on the one named "object_name_3_4". In that case the frame loop stops, a
 * scream and centered message play, and 0.2 s later Effect_ snaps the frame to its first target
 * and swaps the standing fish for the dead one with blood. Effect_ sets both flags, which blocks
 * any repeat. ACTION only shows a message, and only on the object named "EVENT_object_name_4_4".
 */
using UnityEngine;

public class csEvent_5_FrameCheck : csEventObjectBase
{
	public GameObject mFrameObject;
	public csEvent_5_frameMove mFrameMove;
	
	public GameObject mBloodEffect;
	public GameObject mStandFishObject;
	public GameObject mDeadFishObject;
	
	public override void CustomStart()
	{
		base.CustomStart();
	}
		
	public override void Listener(string _tag = "", System.Collections.Generic.Dictionary <string, string> _info = null)
	{		
		base.Listener(_tag, _info);
		
		if(_tag == "ACTION")
		{
			if("EVENT_object_name_4_4" == this.gameObject.name)
			{
				AudioController.Play("sound_1_31_frame");
				mPlayController.ShowMessagePopup(LO.String(
					"text_5_8_5"), null, string.Empty);
			}
		}
		
		if(_tag == "ITEMUSE")
		{
			string deadMap = mInfoController.GetStringData("Dead_Map_5_6");
			
			if(deadMap == string.Empty)
			{
				string t_itemName = _info["ITEM"];
				
				if(t_itemName == "item_5_1_poison_knife")
				{
					string used = mInfoController.GetStringData("Used_Poison_5_6");	
				
					if(used == string.Empty)
					{
						// GetMoveIndex returns the index the frame last jumped to, so this
						// compares against where the frame is now, not where it goes next.
						if(this.gameObject.name == mFrameMove.mTargetObjectList[mFrameMove.GetMoveIndex()].name || "object_name_3_4" == mFrameMove.mTargetObjectList[mFrameMove.GetMoveIndex()].name)
						{
							AudioController.Play("sound_5_103_man_scream");
							// frameMove checks isPlay at each scheduled step, so clearing it ends
							// the shake-and-move cycle at the next step.
							mFrameMove.isPlay = false;
							mPlayController.ShowCenterMessageSingle(LO.String(
							"text_5_5_19"), this, string.Empty, "2");
							
							// The flags are written only inside Effect_, after this delay.
							Invoke ("Effect_", 0.2f);
						}
					}
				}
			}
		}
	}
	
	private void Effect_()
	{			
	 	mInfoController.SetStringData("Used_Poison_5_6", "Y");
						
		AudioController.Play("sound_5_94_tear");
		
		// Target 0 is used as the resting place once the frame is stopped.
		mFrameObject.transform.position = mFrameMove.mTargetObjectList[0].transform.position;
		mBloodEffect.SetActive(true);
		mStandFishObject.SetActive(false);
		mDeadFishObject.SetActive(true);
		
		mInfoController.SetStringData("Dead_Map_5_6", "Y");
	}
}
