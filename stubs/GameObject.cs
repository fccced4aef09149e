// Stand-in for Unity's GameObject: components, active state with Awake/OnEnable/OnDisable, Find over the active scene objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mInScene;
		internal bool mDontDestroy;
		Transform mTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string _name) : this(_name, true)
		{
		}

		// _scene false: built off the scene (clones under construction).
		internal GameObject(string _name, bool _scene)
		{
			name = _name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (_scene)
				AddToScene();
		}

		public Transform transform
		{
			get { return mTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return mActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!mActiveSelf)
					return false;
				Transform parent = mTransform.mParent;
				return ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool _value)
		{
			if (mActiveSelf == _value)
				return;
			mActiveSelf = _value;
			RefreshTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type _type)
		{
			Component comp = (Component)Activator.CreateInstance(_type, true);
			comp.mGameObject = this;
			mComponents.Add(comp);
			if (mInScene)
				comp.Refresh();
			return comp;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(Type _type)
		{
			foreach (Component comp in mComponents)
			{
				if (_type.IsInstanceOfType(comp))
					return comp;
			}
			return null;
		}

		// Self first, then the children depth-first; only on active objects, like Unity.
		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in mTransform.mChildren)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public static GameObject Find(string _name)
		{
			foreach (GameObject go in Host.mScene)
			{
				if (go.name == _name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		// Awake on first activation, OnEnable/OnDisable as the components turn on or off, children too.
		internal void RefreshTree()
		{
			if (!mInScene)
				return;
			foreach (Component comp in mComponents.ToArray())
				comp.Refresh();
			foreach (Transform child in mTransform.mChildren.ToArray())
				child.gameObject.RefreshTree();
		}

		internal void AddToScene()
		{
			mInScene = true;
			Host.mScene.Add(this);
			foreach (Transform child in mTransform.mChildren)
				child.gameObject.AddToScene();
			if (ReferenceEquals(mTransform.mParent, null))
				RefreshTree();
		}

		internal void RemoveFromScene()
		{
			mInScene = false;
			Host.mScene.Remove(this);
			foreach (Transform child in mTransform.mChildren)
				child.gameObject.RemoveFromScene();
		}

		// OnDisable and OnDestroy on every component of the tree, then the tree leaves the scene.
		internal void DestroyTree()
		{
			foreach (Transform child in mTransform.mChildren.ToArray())
				child.gameObject.DestroyTree();
			foreach (Component comp in mComponents.ToArray())
				comp.DestroyComponent();
			mDestroyed = true;
			mInScene = false;
			Host.mScene.Remove(this);
			mTransform.Detach();
		}
	}
}
