/*
 * Shows a message layer in one of two modes: a single CLOSE button, or a YES/NO pair. The caller's
 * receiver and tag are held until a button hides the layer. OK and Accept hand the tag back to the
 * receiver, while NO only discards it. Each show call replaces any receiver still pending.
 */
using UnityEngine;


public class csCashShopSecondLayerController : MonoBehaviour
{
	/////////////////////////////////////////////////////////////////////////
	// Show Widget
	////////////////////////////////////////////////////////////////////////
	public UILabel						mMessageaLabel;

	public csEventReceiver				mListener						= null;
	public GameObject					mButtonNO;
	public GameObject					mButtonYES;
	public GameObject					mButtonCLOSE;
	
	public	string						mTag							= string.Empty;
	
	void Start()
	{
	}
	
	public void			ShowMessage( string _message, csEventReceiver _listener = null, string _tag = "" )
	{
		mButtonNO.SetActive( false );
		mButtonYES.SetActive( false );
		mButtonCLOSE.SetActive( true );
		
		mListener				= _listener;
		mMessageaLabel.text		= _message;
		mTag					= _tag;
		
		this.gameObject.SetActive( true );
	}
	
	public void			ShowMessageSelect( string _message, csEventReceiver _listener = null, string _tag = "" )
	{
		mButtonNO.SetActive( true );
		mButtonYES.SetActive( true );
		mButtonCLOSE.SetActive( false );
		
		mListener				= _listener;
		mMessageaLabel.text		= _message;
		mTag					= _tag;
		
		this.gameObject.SetActive( true );
	}
	
	public void			ButtonActionNo()
	{
		AudioController.Play( "sound_0_09_ui_click" );
		this.gameObject.SetActive( false );
		// Declining clears the pending receiver without calling it, so the caller gets no
		// notification for NO.
		if( mListener != null )
		{
			mListener	= null;
			mTag		= string.Empty;
		}
	}
	public void			ButtonActionOk()
	{
		AudioController.Play( "sound_0_09_ui_click" );
		this.gameObject.SetActive( false );
		if( mListener != null )
		{
			// The receiver and tag are copied and cleared before the callback, so a receiver that
			// opens another message from inside Listener keeps the new values.
			csEventReceiver		_re		= mListener;
			string				_t		= mTag;
			mListener	= null;
			mTag		= string.Empty;
			_re.Listener( _t );
		}
	}
	
	public void			ButtonActionAccept()
	{
		AudioController.Play( "sound_0_09_ui_click" );
		this.gameObject.SetActive( false );
		if( mListener != null )
		{
			csEventReceiver		_re		= mListener;
			string				_t		= mTag;
			mListener	= null;
			mTag		= string.Empty;
			
			_re.Listener( _t );
		}
	}
	
	public void			StartAnimationDone()
	{
	}
}
