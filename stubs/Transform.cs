// Stand-in for Unity's Transform: parent/child hierarchy and positions (world = parent's world position + localPosition; no rotation).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		Vector3 mLocalPosition;
		Vector3 mLocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 position
		{
			// Parent scale is ignored here; Unity scales localPosition by the parent's scale and
			// rotation.
			get { return ReferenceEquals(mParent, null) ? mLocalPosition : mParent.position + mLocalPosition; }
			set { mLocalPosition = ReferenceEquals(mParent, null) ? value : value - mParent.position; }
		}

		public Vector3 localPosition
		{
			get { return mLocalPosition; }
			set { mLocalPosition = value; }
		}

		public Vector3 localScale
		{
			get { return mLocalScale; }
			set { mLocalScale = value; }
		}

		// Setting keeps the world position, like Unity.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				Detach();
				if (!ReferenceEquals(value, null))
					Attach(value);
				position = world;
				gameObject.RefreshTree();
			}
		}

		public Transform root
		{
			get { return ReferenceEquals(mParent, null) ? this : mParent.root; }
		}

		public int childCount
		{
			get { return mChildren.Count; }
		}

		public Transform GetChild(int _index)
		{
			return mChildren[_index];
		}

		internal void Attach(Transform _parent)
		{
			mParent = _parent;
			_parent.mChildren.Add(this);
		}

		internal void Detach()
		{
			if (!ReferenceEquals(mParent, null))
				mParent.mChildren.Remove(this);
			mParent = null;
		}
	}
}
