// Stand-in for Unity's Component and Behaviour: the owner object, component lookups, enabled with OnEnable/OnDisable.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwoken;
		internal bool mOn;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public override string name
		{
			get { return ReferenceEquals(mGameObject, null) ? base.name : mGameObject.name; }
			set
			{
				if (ReferenceEquals(mGameObject, null))
					base.name = value;
				else
					mGameObject.name = value;
			}
		}

		public T GetComponent<T>() where T : class
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type _type)
		{
			return mGameObject.GetComponent(_type);
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return mGameObject.GetComponentInChildren<T>();
		}

		internal virtual bool EnabledSelf
		{
			get { return true; }
		}

		// Awake the first time the object is active, then OnEnable/OnDisable when the on-state changes.
		internal void Refresh()
		{
			if (mDestroyed || ReferenceEquals(mGameObject, null) || !mGameObject.mInScene)
				return;
			bool active = mGameObject.activeInHierarchy;
			if (active && !mAwoken)
			{
				mAwoken = true;
				Host.Send(this, "Awake");
				if (mDestroyed)
					return;
			}
			bool on = active && EnabledSelf;
			if (on && !mOn)
			{
				mOn = true;
				Host.Send(this, "OnEnable");
			}
			else if (!on && mOn)
			{
				mOn = false;
				Host.Send(this, "OnDisable");
			}
		}

		internal void DestroyComponent()
		{
			if (mDestroyed)
				return;
			if (mOn)
			{
				mOn = false;
				Host.Send(this, "OnDisable");
			}
			if (mAwoken)
				Host.Send(this, "OnDestroy");
			mDestroyed = true;
			if (!(this is Transform) && !ReferenceEquals(mGameObject, null))
				mGameObject.mComponents.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
					return;
				mEnabled = value;
				Refresh();
			}
		}

		internal override bool EnabledSelf
		{
			get { return mEnabled; }
		}
	}
}
