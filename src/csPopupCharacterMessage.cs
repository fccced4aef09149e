using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dialogue popup: the lines one at a time, each with its face (the face object's Animator gets
/// the face key as trigger; no face hides it). The stored listener hears the tag once, after the
/// last line is closed.
/// </summary>
public class csPopupCharacterMessage : MonoBehaviour
{
	public UILabel						mMessageLabel;
	public GameObject					mFaceObject;
	public List<ConversationData>		mLines					= new List<ConversationData>();
	public csEventReceiver				mListener				= null;
	public string						mTag					= string.Empty;

	public void			ShowMessage( List<ConversationData> _lines, csEventReceiver _listener, string _tag )
	{
		mLines			= new List<ConversationData>( _lines );
		mListener		= _listener;
		mTag			= _tag;
		
		this.gameObject.SetActive( true );
		ShowLine();
	}
	
	private void		ShowLine()
	{
		ConversationData	_line	= mLines[0];
		mMessageLabel.text	= _line.mText;
		
		mFaceObject.SetActive( _line.mFaceKey != string.Empty );
		if( _line.mFaceKey != string.Empty )
		{
			mFaceObject.GetComponent<Animator>().SetTrigger( _line.mFaceKey );
		}
	}
	
	/// <summary>
	/// The next button: the next line, or close after the last.
	/// </summary>
	public void			MessageButtonAction()
	{
		mLines.RemoveAt( 0 );
		if( mLines.Count > 0 )
		{
			ShowLine();
			return;
		}
		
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
