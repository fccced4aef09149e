using UnityEngine;
using System.Collections.Generic;


public class csDefaultButtonListener : MonoBehaviour
{
	public csEventReceiver	mListener				= null;
	public string			mIndex					= "0";

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Reports mIndex under the "RESULT" key with the tag "ButtonActionListener". With no listener
	/// set, a press does nothing.
	/// </summary>
	public void		ButtonAction()
	{
		if( mListener != null )
		{
			Dictionary< string, string> _info = new Dictionary< string, string>();
			_info.Add( "RESULT", mIndex );
			mListener.Listener( "ButtonActionListener", _info );
		}
	}
}
