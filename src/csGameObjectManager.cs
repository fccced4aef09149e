using UnityEngine;

/// <summary>
/// Lazily created prefab factory: every call gives a new, unparented instance of the prefab
/// loaded from Resources under its name.
/// </summary>
public class csGameObjectManager
{
	public static csGameObjectManager _instance = null;

	public static csGameObjectManager GetInstance()
	{
		if(_instance == null)
		{
			_instance = new csGameObjectManager();
		}
		return _instance;
	}

	public GameObject GetGameObjectFromPrefabString(string _prefabName)
	{
		GameObject prefab = Resources.Load(_prefabName) as GameObject;
		return Object.Instantiate(prefab);
	}
}
