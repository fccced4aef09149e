using UnityEngine;

public class csAnimationSound : MonoBehaviour
{
	public string mSoundName;
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// Returns early when no sound name is set, else plays mSoundName.
	/// </summary>
	public void SoundPlay()
	{
		if(mSoundName == null)
		{
			return;
		}
		AudioController.Play(mSoundName);
	}
}
