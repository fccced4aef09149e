using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the map controllers on a map root. Awake finds the play controller and the player, so the
/// fields are set before any Start in the map; Start calls CustomStart once and Update calls
/// CustomUpdate.
/// </summary>
public class csEventTileMapBase : csEventReceiver {

	public GameObject mPlayObject = null;
	public csPlayGameController mPlayController = null;
	public csGameInfoController mInfoController = null;
	public csCharacterController mCharController = null;

	public csEventTileMapBase()
	{
	}

	void Awake()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
		mCharController = mPlayController.mPlayerObject.GetComponent<csCharacterController>();
	}

	void Start()
	{
		CustomStart();
	}

	void Update()
	{
		CustomUpdate();
	}

	public virtual void CustomStart()
	{
	}

	public virtual void CustomUpdate()
	{
	}
}
