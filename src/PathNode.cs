using UnityEngine;

/// <summary>
/// One step of a path from csTileController.GetFindPath: the tile to walk onto.
/// </summary>
public class PathNode
{
	public GameObject mGameObject = null;
}
