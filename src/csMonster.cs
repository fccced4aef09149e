using UnityEngine;

/// <summary>
/// Marks a moving monster object and holds its target, the player.
/// </summary>
public class csMonster : MonoBehaviour {
	public GameObject mPlayerObject = null;
}
