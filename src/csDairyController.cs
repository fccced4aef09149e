/*
 * Fills three labels from a string dictionary, plays a click sound and shows its object. The close
 * button plays the same sound and hides it again.
 */
using UnityEngine;
using System.Collections.Generic;


public class csDairyController : MonoBehaviour
{
	
	////////////////////////////////////////////////////////////////////////////////
	// Widget show
	/////////////////////////////////////////////////////////////////////////////////
	public UILabel				mMessage;
	public UILabel				mDate;
	public UILabel				mTitle;


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void				ShowDairyData( Dictionary< string, string> _container )
	{
		AudioController.Play( "sound_0_09_ui_click" );
		// The dictionary indexer throws KeyNotFoundException if MESSAGE, DATE or TITLE is missing,
		// before any label changes or the object is shown.
		string		_message		= _container["MESSAGE"];
		string		_date			= _container["DATE"];
		string		_title			= _container["TITLE"];
		
		mMessage.text		= _message;
		mDate.text			= _date;
		mTitle.text			= _title;
		
		this.gameObject.SetActive( true );
	}
	
	
	public void				ButtonActionClose()
	{
		AudioController.Play( "sound_0_09_ui_click" );
		this.gameObject.SetActive( false );
	}
	
}
