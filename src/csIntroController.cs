/*
 * Startup scene that loads the scene named SceneMain as soon as it starts.
 */
using UnityEngine;

public class csIntroController : MonoBehaviour 
{
	void Start () 
	{
		Application.LoadLevel("SceneMain");
	}
	
	void Update () 
	{
	
	}
}
