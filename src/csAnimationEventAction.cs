using UnityEngine;

public class csAnimationEventAction : MonoBehaviour
{
	public csEventReceiver mNotifyObject;
	
	void Start()
	{
		// Needs an Animator on the same object, with a "default" trigger.
		Animator animator = base.gameObject.GetComponent<Animator>();
		animator.SetTrigger("default");
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	////////////////////////////////////////
	///parm(s)none
	///return value:none
	///function:이벤트 제너레이터
	////////////////////////////////////////
	public void AnimationEventAction()
	{
		// With no receiver assigned, the animation event is dropped.
		if (mNotifyObject != null)
			mNotifyObject.Listener("DispatchAnimationEvent", null);
	}
}
