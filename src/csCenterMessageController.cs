using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Centre caption. Each text plays the show animation of its type (trigger "show" + type); the
/// animation's StartAnimationDone (csCenterMessageAnim) brings the next text, and the listener of
/// a request hears its tag once its last text is done. Requests made while one shows wait their turn.
/// </summary>
public class csCenterMessageController : MonoBehaviour
{
	public UILabel						mMessageLabel;
	public Animator						mAnimator;

	// 대기중인 메시지 (한 줄씩)
	public List<string>					mMessages				= new List<string>();
	public List<string>					mTypes					= new List<string>();
	public List<csEventReceiver>		mListeners				= new List<csEventReceiver>();
	public List<string>					mTags					= new List<string>();

	public void			ShowMessage( List<string> _messages, csEventReceiver _listener, string _tag, string _type )
	{
		bool	_isShowing	= mMessages.Count > 0;
		
		for( int i = 0; i < _messages.Count; i++ )
		{
			bool	_isLast	= i == _messages.Count - 1;
			mMessages.Add( _messages[i] );
			mTypes.Add( _type );
			mListeners.Add( _isLast ? _listener : null );
			mTags.Add( _isLast ? _tag : string.Empty );
		}
		
		if( !_isShowing )
		{
			ShowFirstMessage();
		}
	}
	
	private void		ShowFirstMessage()
	{
		this.gameObject.SetActive( true );
		mMessageLabel.text	= mMessages[0];
		mAnimator.SetTrigger( "show" + mTypes[0] );
	}
	
	public void			ShowAnimationReadyDone()
	{
		csEventReceiver		_re		= mListeners[0];
		string				_t		= mTags[0];
		mMessages.RemoveAt( 0 );
		mTypes.RemoveAt( 0 );
		mListeners.RemoveAt( 0 );
		mTags.RemoveAt( 0 );
		
		if( mMessages.Count > 0 )
		{
			ShowFirstMessage();
		}
		else
		{
			this.gameObject.SetActive( false );
			// The keypad comes back with the last text; a cut-scene hides it again in its callback.
			GameObject.Find( "PlayGameController" ).GetComponent<csPlayGameController>().ShowKeyPad();
		}
		
		if( _re )
		{
			_re.Listener( _t, null );
		}
	}
}
