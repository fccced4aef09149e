// Stand-in for Unity's Animator: SetTrigger records the trigger; animation events declared with AddEvent call a method by name after a delay.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		class AnimationEvent
		{
			public string mTrigger;
			public string mMethod;
			public float mDelay;
		}

		public List<string> Triggers = new List<string>();
		List<AnimationEvent> mEvents = new List<AnimationEvent>();

		// The host's part declares that _trigger calls _method (no arguments) on the object's components _delay seconds later.
		public void AddEvent(string _trigger, string _method, float _delay)
		{
			mEvents.Add(new AnimationEvent { mTrigger = _trigger, mMethod = _method, mDelay = _delay });
		}

		public void SetTrigger(string _name)
		{
			Triggers.Add(_name);
			foreach (AnimationEvent ev in mEvents)
			{
				if (ev.mTrigger == _name)
					Host.ScheduleAnimatorEvent(this, ev.mMethod, Time.time + ev.mDelay);
			}
		}
	}
}
