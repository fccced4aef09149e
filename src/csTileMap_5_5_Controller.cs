using UnityEngine;

/// <summary>
/// Room controller for 5_5: the shark room. The sharks read mPlayController through this
/// controller; their sound runs with the room.
/// </summary>
public class csTileMap_5_5_Controller : csEventTileMapBase
{
	public override void CustomStart()
	{
		base.CustomStart();

		csBGMManager.GetInstance().PlayBGM("BGM_floor_B4_piach_700_kuchnia");
		AudioController.Play("sound_5_98_shark");
	}

	private void OnDisable()
	{
		// Started in CustomStart, so it stops when the room is left.
		if (AudioController.IsPlaying("sound_5_98_shark")) AudioController.Stop("sound_5_98_shark");
	}
}
