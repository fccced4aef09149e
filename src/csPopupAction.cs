using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Choice popup: one csDefaultButtonListener per choice, each with a UILabel. The picked
/// button's index goes to the stored listener under "RESULT".
/// </summary>
public class csPopupAction : csEventReceiver
{
	public List<csDefaultButtonListener>		mButtons				= new List<csDefaultButtonListener>();
	public csEventReceiver						mListener				= null;
	public string								mTag					= string.Empty;

	public void			ShowAction( List<string> _choices, csEventReceiver _listener, string _tag )
	{
		mListener		= _listener;
		mTag			= _tag;
		this.gameObject.SetActive( true );
		
		// 선택지 수만큼 버튼을 보여준다
		for( int i = 0; i < mButtons.Count; i++ )
		{
			csDefaultButtonListener		_button		= mButtons[i];
			if( i < _choices.Count )
			{
				_button.gameObject.SetActive( true );
				_button.mListener	= this;
				_button.mIndex		= i.ToString();
				_button.GetComponentInChildren<UILabel>().text	= _choices[i];
			}
			else
			{
				_button.gameObject.SetActive( false );
			}
		}
	}
	
	public override void Listener( string _tag = "", Dictionary<string, string> _info = null )
	{
		if( _tag == "ButtonActionListener" )
		{
			this.gameObject.SetActive( false );
			
			csEventReceiver		_re		= mListener;
			string				_t		= mTag;
			mListener	= null;
			mTag		= string.Empty;
			
			if( _re )
			{
				_re.Listener( _t, _info );
			}
		}
	}
}
