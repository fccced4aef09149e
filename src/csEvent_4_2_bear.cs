/*
 * Forwards the end of the bear animation to the tile controller as the Anim_Bear_Done tag.
 */
using UnityEngine;

public class csEvent_4_2_bear : MonoBehaviour {
	
	public csTileMap_4_2_Controller mTileController;
	
	public void AnimationDone()
	{
		mTileController.Listener("Anim_Bear_Done");	
	}
}
