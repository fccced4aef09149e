using UnityEngine;

/// <summary>
/// What a tile is when used: "EVENT" (its event hears ACTION and ITEMUSE) or "DOOR"; a "DOOR" in
/// state "UNLOCK" takes the player to the linked map and tile set below.
/// </summary>
public class csItemHaveEvent : MonoBehaviour {
	public string mEventType = "EVENT";
	public string mEventState = "LOCK";

	// Where the door leads: map prefab, tile index, facing there (string.Empty keeps the facing).
	public string mLinkMapName = string.Empty;
	public int mLinkPosX = 0;
	public int mLinkPosY = 0;
	public string mLinkDirection = string.Empty;
}
