using UnityEngine;

/// <summary>
/// The "!" / "?" bubble: the prefab named like the type, put _offset above the target and carried
/// with it, gone after _duration seconds.
/// </summary>
public class csCharacterEmotionController : MonoBehaviour
{
	public enum EmotionType
	{
		EmotionExclamation,
		EmotionQuestion
	}

	public static void ShowEmotionPopUp(EmotionType _type, GameObject _target, float _duration, float _offset)
	{
		GameObject _emotion = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString(_type.ToString());
		_emotion.transform.parent = _target.transform;
		_emotion.transform.position = new Vector3(_target.transform.position.x, _target.transform.position.y + _offset);
		csEmotionDestroy.DestroyObject(_emotion, _duration);
	}
}
