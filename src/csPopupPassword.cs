using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Number pad popup. The digit buttons are csDefaultButtonListeners whose mIndex is their digit
/// and whose listener is this popup; once the asked number of digits is in, they go to the stored
/// listener under "RESULT", leading zeros kept.
/// </summary>
public class csPopupPassword : csEventReceiver
{
	public UILabel						mNumberLabel;
	public csEventReceiver				mListener				= null;
	public string						mTag					= string.Empty;
	public int							mDigits					= 3;
	public string						mNumber					= string.Empty;

	public void			ShowPassword( int _digits, csEventReceiver _listener, string _tag )
	{
		mListener			= _listener;
		mTag				= _tag;
		mDigits				= _digits;
		mNumber				= string.Empty;
		mNumberLabel.text	= mNumber;
		
		this.gameObject.SetActive( true );
	}
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		if( _tag == "ButtonActionListener" )
		{
			mNumber				+= _info["RESULT"];
			mNumberLabel.text	= mNumber;
			
			if( mNumber.Length == mDigits )
			{
				this.gameObject.SetActive( false );
				
				csEventReceiver		_re		= mListener;
				string				_t		= mTag;
				mListener	= null;
				mTag		= string.Empty;
				
				if( _re )
				{
					Dictionary<string, string> _result = new Dictionary<string, string>();
					_result.Add( "RESULT", mNumber );
					_re.Listener( _t, _result );
				}
			}
		}
	}
	
	/// <summary>
	/// The close button: the pad goes without a callback, so no wrong code is reported.
	/// </summary>
	public void			CloseButtonAction()
	{
		this.gameObject.SetActive( false );
		mListener	= null;
		mTag		= string.Empty;
	}
}
