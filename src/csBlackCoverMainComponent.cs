/*
 * Switches the assigned BoxCollider's enabled flag on or off; Start, Update and HideAction are
 * empty.
 */
using UnityEngine;


public class csBlackCoverMainComponent : MonoBehaviour
{
	// 처리 관련 
	public 	BoxCollider					mCollider;

	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public void		HideAction()
	{
	}
	
	public void		EnableBlockingBox()
	{
		mCollider.enabled		= true;
	}
	
	public void		DisableBlockingBox()
	{
		mCollider.enabled		= false;
	}
}
