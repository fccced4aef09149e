/*
 * Holds a tile controller, a start tile and a position list; its Start and Update do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTestPlayer : MonoBehaviour 
{
	public csTileController mTileController = null;
	public GameObject mStartPosition = null;
	public List<GameObject> mPositionContainer = null;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	}
}
