using UnityEngine;

/// <summary>
/// Countdown widget: shows the seconds left and, at zero, hides and reports the stored tag to the
/// stored listener once. GetCurrentCount always answers, counting or not.
/// </summary>
public class csTimerUIController : MonoBehaviour
{
	public UILabel						mTimerLabel;
	public int							mCurrentCount			= 0;
	public csEventReceiver				mListener				= null;
	public string						mTag					= string.Empty;

	public void			ShowTimer( int _count, csEventReceiver _listener, string _tag )
	{
		mCurrentCount		= _count;
		mTimerLabel.text	= mCurrentCount.ToString();
		SetListener( _listener, _tag );
		
		this.gameObject.SetActive( true );
		CancelInvoke( "TimerCount" );
		InvokeRepeating( "TimerCount", 1f, 1f );
	}
	
	public void			SetListener( csEventReceiver _listener, string _tag )
	{
		mListener		= _listener;
		mTag			= _tag;
	}
	
	public bool			IsCounting()
	{
		return IsInvoking( "TimerCount" );
	}
	
	public void			StopTimer()
	{
		CancelInvoke( "TimerCount" );
		mListener		= null;
		mTag			= string.Empty;
		this.gameObject.SetActive( false );
	}
	
	public int			GetCurrentCount()
	{
		return mCurrentCount;
	}
	
	private void		TimerCount()
	{
		mCurrentCount--;
		mTimerLabel.text	= mCurrentCount.ToString();
		
		if( mCurrentCount <= 0 )
		{
			csEventReceiver		_re		= mListener;
			string				_t		= mTag;
			StopTimer();
			
			if( _re )
			{
				_re.Listener( _t, null );
			}
		}
	}
}
