/*
 * Moves an enemy back and forth between the first two points of mTargetPosList and kills the
 * player on contact. Start takes the player's controller through the tile controller and sets the
 * animator trigger for the starting direction. On each frame while isPlay is true, Update steps
 * toward the current target at mSpeed units per second. On arrival it swaps the target and the
 * trigger, and it calls CharacterDie when within 0.3 units of the player.
 */
using System.Collections.Generic;
using UnityEngine;

public class csEvent_5_5_sharkMove : MonoBehaviour
{
	public float mSpeed;

	/// <summary>
	/// True targets point 0 and uses trigger Direction[0]; false targets point 1 and uses
	/// Direction[1]. Both lists therefore need at least two entries.
	/// </summary>
	public bool mReturn;

	public csTileMap_5_5_Controller mTileController;

	private csCharacterController mCharController;

	public List<Vector2> mTargetPosList = new List<Vector2>();

	private Animator mThisAnimator;

	public bool isPlay = true;

	public List<string> Direction = new List<string>();

	private Vector2 mTargetPos = Vector2.zero;

	private Vector2 mCharPos = Vector2.zero;

	private void Start()
	{
		this.mCharController = this.mTileController.mPlayController.mPlayerObject.GetComponent<csCharacterController>();
		this.mThisAnimator = base.gameObject.GetComponentInChildren<Animator>();
		if (this.mReturn)
		{
			this.mThisAnimator.SetTrigger(this.Direction[0]);
		}
		else
		{
			this.mThisAnimator.SetTrigger(this.Direction[1]);
		}
	}

	private void Update()
	{
		if (this.isPlay)
		{
			this.mCharPos = this.mTileController.mPlayController.mPlayerObject.transform.position;
			if (this.mReturn)
			{
				this.mTargetPos = this.mTargetPosList[0];
			}
			else
			{
				this.mTargetPos = this.mTargetPosList[1];
			}
			base.gameObject.transform.position = Vector2.MoveTowards(base.gameObject.transform.position, this.mTargetPos, Time.deltaTime * this.mSpeed);
			float targetDistance = Vector2.Distance(base.gameObject.transform.position, this.mTargetPos);
			// MoveTowards does not overshoot, so the enemy ends up within 0.1 units of the target
			// and the direction flips. It flips again each time the new target is reached.
			if (targetDistance < 0.1f)
			{
				this.mReturn = !this.mReturn;
				if (this.mReturn)
				{
					this.mThisAnimator.SetTrigger(this.Direction[0]);
				}
				else
				{
					this.mThisAnimator.SetTrigger(this.Direction[1]);
				}
			}
			float charDistance = Vector2.Distance(base.gameObject.transform.position, this.mCharPos);
			if (charDistance < 0.3f)
			{
				// This runs on every frame the enemy stays within 0.3 units, since nothing here
				// clears isPlay.
				this.mCharController.CharacterDie("Default", 0.5f);
			}
		}
	}
}
