using UnityEngine;

/// <summary>
/// Message popup: the object is active while it is open. Closing reports the stored tag to the
/// stored listener once.
/// </summary>
public class csPopupMessage : MonoBehaviour
{
	public UILabel						mMessageLabel;
	public csEventReceiver				mListener				= null;
	public string						mTag					= string.Empty;

	/// <summary>
	/// A popup opened over an open one takes its place; the first listener is not called.
	/// </summary>
	public void			ShowMessage( string _message, csEventReceiver _listener = null, string _tag = "" )
	{
		mListener			= _listener;
		mTag				= _tag;
		mMessageLabel.text	= _message;
		
		this.gameObject.SetActive( true );
	}
	
	/// <summary>
	/// The OK button, also pressed from code on a map change: the listener may belong to a map
	/// already gone, so it is tested with Unity's bool.
	/// </summary>
	public void			MessageButtonAction()
	{
		this.gameObject.SetActive( false );
		
		// The keypad comes back with the close; a cut-scene hides it again in its callback.
		GameObject.Find( "PlayGameController" ).GetComponent<csPlayGameController>().ShowKeyPad();
		
		csEventReceiver		_re		= mListener;
		string				_t		= mTag;
		mListener	= null;
		mTag		= string.Empty;
		
		if( _re )
		{
			_re.Listener( _t, null );
		}
	}
}
