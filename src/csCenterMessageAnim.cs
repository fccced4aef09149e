/*
 * Relays StartAnimationDone to the assigned controller's ShowAnimationReadyDone.
 */
using UnityEngine;

public class csCenterMessageAnim : MonoBehaviour
{
	public csCenterMessageController mController;
	public void StartAnimationDone()
	{
		mController.ShowAnimationReadyDone();
	}
}
