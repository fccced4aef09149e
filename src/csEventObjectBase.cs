using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the event objects on tiles. Awake finds the play controller, so the fields are set before
/// any Start in a freshly loaded map; Start calls CustomStart once and Update calls CustomUpdate.
/// </summary>
public class csEventObjectBase : csEventReceiver {

	public GameObject mPlayObject = null;
	public csPlayGameController mPlayController = null;
	public csGameInfoController mInfoController = null;

	public csEventObjectBase()
	{
	}

	void Awake()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();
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
