// Stand-in for Unity's UnityEngine.Object: names, Unity's null rule, Destroy, DontDestroyOnLoad and Instantiate (tree clone with remapped references).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		// Unity's rule: a destroyed object equals null; otherwise compare by reference.
		static bool IsNull(Object _o)
		{
			return ReferenceEquals(_o, null) || _o.mDestroyed;
		}

		public static bool operator ==(Object _a, Object _b)
		{
			bool an = IsNull(_a), bn = IsNull(_b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		public static implicit operator bool(Object _o)
		{
			return !IsNull(_o);
		}

		public override bool Equals(object _other)
		{
			return ReferenceEquals(this, _other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Destroy now (a GameObject with its whole tree, a Component alone), or after _delay seconds of the clock.
		public static void Destroy(Object _obj)
		{
			Destroy(_obj, 0f);
		}

		public static void Destroy(Object _obj, float _delay)
		{
			if (IsNull(_obj))
				return;
			if (_delay > 0f)
			{
				Host.ScheduleDestroy(_obj, Time.time + _delay);
				return;
			}
			if (_obj is GameObject)
				((GameObject)_obj).DestroyTree();
			else if (_obj is Component)
				((Component)_obj).DestroyComponent();
			else
				_obj.mDestroyed = true;
		}

		public static void DontDestroyOnLoad(Object _obj)
		{
			GameObject go = _obj as GameObject;
			if (_obj is Component)
				go = ((Component)_obj).gameObject;
			if (!ReferenceEquals(go, null))
				go.transform.root.gameObject.mDontDestroy = true;
		}

		public static Object Instantiate(Object _original)
		{
			if (IsNull(_original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Dictionary<object, object> map;
			if (_original is GameObject)
				return CloneTree((GameObject)_original, out map);
			if (_original is Component)
			{
				CloneTree(((Component)_original).gameObject, out map);
				return (Object)map[_original];
			}
			if (_original is TextAsset)
			{
				TextAsset ta = new TextAsset(((TextAsset)_original).text);
				ta.name = _original.name + "(Clone)";
				return ta;
			}
			throw new ArgumentException("Cannot instantiate " + _original.GetType().Name);
		}

		public static T Instantiate<T>(T _original) where T : Object
		{
			return (T)Instantiate((Object)_original);
		}

		static GameObject CloneTree(GameObject _original, out Dictionary<object, object> map)
		{
			map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneObject(_original, null, map, pairs);
			root.name = _original.name + "(Clone)";
			root.transform.localPosition = _original.transform.position;

			foreach (KeyValuePair<Component, Component> pair in pairs)
				CopyFields(pair.Key, pair.Value, map);

			root.AddToScene();
			return root;
		}

		static GameObject CloneObject(GameObject _src, Transform _parent, Dictionary<object, object> _map, List<KeyValuePair<Component, Component>> _pairs)
		{
			GameObject go = new GameObject(_src.name, false);
			go.mActiveSelf = _src.mActiveSelf;
			_map[_src] = go;
			_map[_src.transform] = go.transform;
			go.transform.localPosition = _src.transform.localPosition;
			go.transform.localScale = _src.transform.localScale;
			if (!ReferenceEquals(_parent, null))
				go.transform.Attach(_parent);

			foreach (Component comp in _src.mComponents)
			{
				if (comp is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(comp.GetType(), true);
				copy.mGameObject = go;
				if (comp is Behaviour)
					((Behaviour)copy).mEnabled = ((Behaviour)comp).mEnabled;
				go.mComponents.Add(copy);
				_map[comp] = copy;
				_pairs.Add(new KeyValuePair<Component, Component>(comp, copy));
			}
			foreach (Transform child in _src.transform.mChildren)
				CloneObject(child.gameObject, go.transform, _map, _pairs);
			return go;
		}

		// Shallow copy of every instance field below the stand-in's own base classes; references into the tree go to the clones.
		static void CopyFields(Component _src, Component _dst, Dictionary<object, object> _map)
		{
			for (Type t = _src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					f.SetValue(_dst, Remap(f.GetValue(_src), _map));
			}
		}

		static object Remap(object _value, Dictionary<object, object> _map)
		{
			if (_value == null)
				return null;
			object mapped;
			if (_map.TryGetValue(_value, out mapped))
				return mapped;
			Type type = _value.GetType();
			if (_value is Array)
			{
				Array arr = (Array)((Array)_value).Clone();
				for (int i = 0; i < arr.Length; i++)
					arr.SetValue(Remap(arr.GetValue(i), _map), i);
				return arr;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)_value)
					list.Add(Remap(item, _map));
				return list;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary dic = (IDictionary)Activator.CreateInstance(type);
				foreach (DictionaryEntry e in (IDictionary)_value)
					dic.Add(Remap(e.Key, _map), Remap(e.Value, _map));
				return dic;
			}
			return _value;
		}
	}
}
