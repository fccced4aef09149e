// Stand-in for Unity's Application: LoadLevel unloads the scene's objects and records the level; building the new scene is the host's part.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		// The build settings' scene list, index = level number (the host's part fills it).
		public static List<string> levelNames = new List<string>();

		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static void LoadLevel(string _name)
		{
			Unload();
			loadedLevelName = _name;
			loadedLevel = levelNames.IndexOf(_name);
		}

		public static void LoadLevel(int _index)
		{
			Unload();
			loadedLevel = _index;
			loadedLevelName = _index >= 0 && _index < levelNames.Count ? levelNames[_index] : string.Empty;
		}

		// Every scene object goes except the trees marked DontDestroyOnLoad.
		static void Unload()
		{
			foreach (GameObject go in Host.mScene.ToArray())
			{
				if (!go.mDestroyed && ReferenceEquals(go.transform.mParent, null) && !go.mDontDestroy)
					Object.Destroy(go);
			}
		}
	}
}
