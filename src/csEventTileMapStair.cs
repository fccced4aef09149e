using UnityEngine;

/// <summary>
/// Only starts the dark stair background sound when the tile map loads.
/// </summary>
public class csEventTileMapStair : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    { 
        csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
