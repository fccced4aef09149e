using UnityEngine;

public class csAnimationDoneListener : MonoBehaviour{

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Animation event hook that does nothing when called.
	/// </summary>
	public void StartAnimationDone()
	{
	}
}
