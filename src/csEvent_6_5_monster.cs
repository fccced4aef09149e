/*
 * Kills the player by proximity. Each CustomUpdate measures the 2D distance to the player, and
 * under 0.5 units it calls CharacterDie again on every update.
 */
using UnityEngine;

public class csEvent_6_5_monster : csEventObjectBase {
	
	public csCharacterController mCharController;
	
	public override void CustomStart()
	{
		base.CustomStart();
		
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}
	
	public override void CustomUpdate()
	{
		base.CustomUpdate();
		
		// Vector2.Distance ignores z, so only the x and y positions count.
		float distance = Vector2.Distance(this.gameObject.transform.position, mCharController.gameObject.transform.position);
		
		if(distance < 0.5f)
		{
			mCharController.CharacterDie("Default", 0.5f);
		}
	}
}
