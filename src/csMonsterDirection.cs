/*
 * Kills the player when this monster comes within mDistanceOffset of it, and keeps the monster
 * sprite's animation matched to the direction reported by its navigation component. Start plays
 * the monster's sound, and OnDisable stops it if it is still playing.
 */
using UnityEngine;

public class csMonsterDirection : MonoBehaviour {

	public GameObject mPlayerObject = null;
	public csMonsterNav mCharNav = null;
	public csMonsterNavAni mCharNavAni = null;
	public GameObject mMonsterSprite = null;
	public bool mIsPlaying = true;
	public string mCurrentDirection = string.Empty;
	public string mMonsterKey = string.Empty;
	public float mDistanceOffset = 0.1f;
	public string mPlayerKillSound = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		if(mMonsterKey != string.Empty)
		{
			AudioController.Play(mMonsterKey);
		}
		mCharNav = this.gameObject.GetComponent<csMonsterNav>();
		mCharNavAni = this.gameObject.GetComponent<csMonsterNavAni>();
	}
	
	// Update is called once per frame
	void Update () {
		// After a kill mIsPlaying stays false, which stops both the contact checks and the
		// animation updates.
		if(mPlayerObject != null && mIsPlaying)
		{
			float distance = Vector2.Distance(this.gameObject.transform.position, mPlayerObject.transform.position);
			if(distance < mDistanceOffset)
			{
				csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();
				if(character.mIsEnable)
				{
					mIsPlaying = false;
					character.CharacterDie("Default", 0.1f);
					if(mPlayerKillSound != string.Empty)
					{
						AudioController.Play(mPlayerKillSound);
					}
					
				}
			}
			
			// csMonsterNav is used when present; otherwise the direction comes from
			// csMonsterNavAni.
			if(mCharNav != null)
			{
				SetTrigger(mCharNav.mCurrentDirection);
			}
			else
			{
				SetTrigger(mCharNavAni.mCurrentDirection);
			}
			
		}
	}
	
	public void SetTrigger(string _direction)
	{
		// The trigger is sent only when the direction changes, not every frame.
		if(_direction != mCurrentDirection)
		{
			mCurrentDirection = _direction;
			mMonsterSprite.GetComponent<Animator>().SetTrigger(mCurrentDirection);
		}
	}
	
	public void OnDisable()
	{
		if(mMonsterKey != string.Empty && AudioController.IsPlaying(mMonsterKey))
		{
			AudioController.Stop(mMonsterKey);
		}
	}

	private void OnDestroy()
	{

	}
}
