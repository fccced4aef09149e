/*
 * Drives this object's Animator by trigger and, when the matching done method runs, calls back one
 * stored receiver with a stored tag. EnableAnimation, DisableAnimation and
 * ShowBrightEndingAnimation all write the same listener field, so only the latest caller is
 * notified. The enable and disable tags are kept in separate fields. The bright-ending path also
 * triggers the white cover's own Animator and sets the label text from localized system strings.
 */
using UnityEngine;

public class csBlackCoverUnderUIComponent : MonoBehaviour
{
	// 애니 컨트롤러 
	public csPlayGameController					mController;
	public Animator								mAnimator;
	public csEventReceiver						mListener						= null;
	public string								mListenerEnableTag				= string.Empty;
	public string								mListenerDisableTag				= string.Empty;
	
	public GameObject							mWhiteCover;
	public GameObject							mLabelObject;

	// Use this for initialization
	void Start ()
	{
		// Replaces any Inspector value with this object's own Animator.
		mAnimator	= this.gameObject.GetComponent<Animator>();
	}
	
	public void			EnableAnimation( csEventReceiver _listener = null, string _listenerTag = "" )
	{
		mListener				= _listener;
		mListenerEnableTag		= _listenerTag;
		
		mAnimator.SetTrigger( "enable" );
	}
	
	public void			EanbleAnimationDone()
	{
		if( mListener )
		{
			// The listener and tag are copied and cleared before the callback, so a receiver that
			// starts another animation from inside Listener keeps its new values.
			csEventReceiver			_re			= mListener;
			string					_tag		= mListenerEnableTag;
			mListener				= null;
			mListenerEnableTag		= string.Empty;
			
			_re.Listener( _tag );
		}
	}
	
	public void			DisableAnimation( csEventReceiver _listener = null, string _listenerTag = "" )
	{
		mLabelObject.SetActive( false );
		
		mListenerDisableTag		= _listenerTag;
		mListener 				= _listener;
		mAnimator.SetTrigger( "disable" );
	}
	
	public void			DisableAnimationDone()
	{
		csEventReceiver			_re			= mListener;
		string					_tag		= mListenerDisableTag;
		mListener				= null;
		mListenerDisableTag		= string.Empty;
		
		if( _re )
		{
			_re.Listener( _tag );
		}
	}
	
	public void			ShowBrightEndingAnimation( csEventReceiver _listener = null )
	{
		// Stores a listener but no tag, and shows the label that DisableAnimation hides.
		mLabelObject.SetActive( true );
		UILabel		_label		= mLabelObject.GetComponent<UILabel>();
		_label.text	= LO.SysString( "sys_event_script_type_1" );
		
		mListener		= _listener;
		mAnimator.SetTrigger( "enable_end" );
		
		Animator		_anim	= mWhiteCover.GetComponent<Animator>();
		_anim.SetTrigger( "enable" );
	}
	
	public void			LabelMentChanage()
	{
		UILabel		_label	= mLabelObject.GetComponent<UILabel>();
		_label.text	= LO.SysString( "sys_event_script_type_2" );
	}
}
