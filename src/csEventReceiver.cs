/*
 * Base receiver whose virtual Listener accepts a tag and an optional string map and does nothing
 * until a subclass overrides it.
 */
using System.Collections.Generic;
using UnityEngine;


public class csEventReceiver : MonoBehaviour {
	public virtual void Listener(string _tag = "", Dictionary<string, string> _info = null)
	{
	}
}
