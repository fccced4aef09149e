using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Animation events on this object call EnableBlackCoverUnderUI, which forwards a fixed tag to the
/// tile-map listener.
/// </summary>
public class csAnimationFunction : MonoBehaviour 
{
    public csEventTileMapBase mTileController;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void EnableBlackCoverUnderUI()
    {
        // Throws if mTileController is left unassigned in the inspector.
        mTileController.Listener("EnableBlackCoverUnderUI", null);
    }
}
