using UnityEngine;

/// <summary>
/// Lazily created store for saved strings, kept through PlayerPrefs. An unset key reads as string.Empty.
/// </summary>
public class csPlayerSecure
{
	public static csPlayerSecure _instance = null;

	public static csPlayerSecure GetInstance()
	{
		if(_instance == null)
		{
			_instance = new csPlayerSecure();
		}
		return _instance;
	}

	public string GetString(string _key)
	{
		return PlayerPrefs.GetString(_key, string.Empty);
	}

	public void SetString(string _key, string _value)
	{
		PlayerPrefs.SetString(_key, _value);
		PlayerPrefs.Save();
	}
}
