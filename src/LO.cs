using UnityEngine;

/// <summary>
/// Texts by key: story texts (text_*) and UI labels (sys_*), through csLocalizationManager. A key
/// with no text reads as the key itself.
/// </summary>
public class LO
{
	public static string String(string _key)
	{
		return csLocalizationManager.GetInstance().GetCurrentKorean(_key);
	}

	public static string SysString(string _key)
	{
		return csLocalizationManager.GetInstance().GetCurrentKorean(_key);
	}
}
