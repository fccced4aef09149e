// Stand-in for Unity's Resources and TextAsset: prefabs the host's part registers, text assets read from the Resources/ folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string mText;

		public TextAsset(string _text)
		{
			mText = _text;
		}

		public string text
		{
			get { return mText; }
		}

		public override string ToString()
		{
			return mText;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

		// Takes the object out of the scene: it is not found or updated and survives LoadLevel; Load returns it.
		public static void RegisterPrefab(string _path, GameObject _prefab)
		{
			_prefab.transform.Detach();
			_prefab.RemoveFromScene();
			mPrefabs[_path] = _prefab;
		}

		public static Object Load(string _path)
		{
			GameObject prefab;
			if (mPrefabs.TryGetValue(_path, out prefab))
				return prefab;
			foreach (string ext in new string[] { ".txt", ".xml" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", _path + ext);
				if (File.Exists(file))
				{
					TextAsset asset = new TextAsset(File.ReadAllText(file));
					asset.name = Path.GetFileName(_path);
					return asset;
				}
			}
			return null;
		}

		public static Object Load(string _path, Type _type)
		{
			Object found = Load(_path);
			return _type.IsInstanceOfType(found) ? found : null;
		}
	}
}
