using UnityEngine;

public class csEmotionDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Calls Object.Destroy, which removes the object once _Timer seconds have passed.
	/// </summary>
	public static void DestroyObject(GameObject _object, float _Timer = 1.0f)
	{
		Destroy(_object, _Timer);
	}
}
