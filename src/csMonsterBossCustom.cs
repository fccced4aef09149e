using UnityEngine;

/// <summary>
/// The boss's stand-in for csMonsterDirection: shows csMonsterNav's facing on its animator and kills
/// the player it touches.
/// </summary>
public class csMonsterBossCustom : MonoBehaviour {

	public GameObject mPlayerObject = null;
	public float mDistanceOffset = 0.1f;
	public bool mIsPlaying = true;

	private csMonsterNav mCharNav = null;
	private Animator mAnimator = null;
	private string mCurrentDirection = string.Empty;

	void Start()
	{
		mCharNav = gameObject.GetComponent<csMonsterNav>();
		mAnimator = gameObject.GetComponentInChildren<Animator>();
	}

	void Update()
	{
		if(mPlayerObject == null || !mIsPlaying)
		{
			return;
		}

		float distance = Vector2.Distance(transform.position, mPlayerObject.transform.position);
		if(distance < mDistanceOffset)
		{
			csCharacterController character = mPlayerObject.GetComponent<csCharacterController>();
			if(character.mIsEnable)
			{
				// Once, like csMonsterDirection.
				mIsPlaying = false;
				character.CharacterDie("Default", 0.1f);
			}
		}

		if(mCharNav.mCurrentDirection != mCurrentDirection)
		{
			mCurrentDirection = mCharNav.mCurrentDirection;
			mAnimator.SetTrigger(mCurrentDirection);
		}
	}
}
