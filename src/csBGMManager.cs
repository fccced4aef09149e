/*
 * Lazily created singleton that keeps one background track key and starts or stops it through
 * AudioController. PauseTimer silences playback and schedules ResumePlay, which replays whatever
 * key is current at that moment. While paused, PlayBGM still records a new key but does not play
 * it until then.
 */
using UnityEngine;

public class csBGMManager : MonoBehaviour 
{
	public static csBGMManager _instance = null;

	//========================================================================
	// Private Member
	//========================================================================
	string mCurrentPlaySound = string.Empty;
	bool mEnable = true;

	void Awake() 
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public static csBGMManager GetInstance()
	{
		if(_instance == null)
		{
			GameObject go = new GameObject("csBGMManager");
			go.AddComponent<csBGMManager>();
			_instance = go.GetComponent<csBGMManager>();
			_instance.CustomInit();
		}
		return _instance;
	}

	public void CustomInit()
	{
	}

	public void PlayBGM(string _soundKey = "")
	{
		// Requesting the key already held does nothing, so repeated calls do not restart the
		// track.
		if(mCurrentPlaySound == _soundKey)
			return;
		
		if(AudioController.IsPlaying(mCurrentPlaySound))
			AudioController.Stop(mCurrentPlaySound);
		
		mCurrentPlaySound = _soundKey;
		
		if(mEnable == false)
			return;
		
		AudioController.Play(mCurrentPlaySound);
	}

	public void PauseTimer(float _time)
	{
		mEnable = false;
		
		AudioController.Stop(mCurrentPlaySound);

		CancelInvoke("ResumePlay");		
		Invoke("ResumePlay", _time);
	}
	
	public void ResumePlay()
	{
		mEnable = true;
		
		if(mCurrentPlaySound != string.Empty)
		{
			AudioController.Play(mCurrentPlaySound);
		}
	}
	
	public void CompusionStopBGM()
	{
		if(AudioController.IsPlaying(mCurrentPlaySound))
			AudioController.Stop(mCurrentPlaySound);
		
		// With the key cleared, a pending ResumePlay finds nothing to play.
		mCurrentPlaySound = string.Empty;
	}
}
