using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part of SceneMain: builds in code the objects the scene holds and sets the fields the
/// inspector would set — "PlayGameController" with its popups, keypad, black cover, timer, centre
/// message, shadow and skip button, the tracking camera, and the player (also registered as the
/// prefab "PlayerCharacter" for Recompose) — and declares the animation events of the cover and the
/// centre message. The map prefabs are registered apart (MapHost) before the first frame.
/// </summary>
public class SceneMainHost
{
	// Seconds the cover's fade and the centre message's show animation take.
	public const float CoverTime = 0.5f;
	public const float CenterMessageTime = 2f;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	public csPopupMessage mMessagePopup;
	public csPopupAction mActionPopup;
	public csPopupPassword mPasswordPopup;
	public List<csDefaultButtonListener> mNumberButtons = new List<csDefaultButtonListener>();
	public csPopupCharacterMessage mCharacterPopup;
	public csCenterMessageController mCenterMessage;
	public csTimerUIController mTimerUI;
	public csBlackCoverUnderUIComponent mBlackCover;
	public csCameraTracking mCamera;
	public GameObject mShadow;
	public GameObject mKeyPad;
	public GameObject mSkipButton;

	public static SceneMainHost Build()
	{
		SceneMainHost host = new SceneMainHost();
		host.BuildScene();
		return host;
	}

	void BuildScene()
	{
		mPlayObject = new GameObject("PlayGameController");
		mPlayController = mPlayObject.AddComponent<csPlayGameController>();
		mInfoController = mPlayObject.AddComponent<csGameInfoController>();
		mPlayObject.AddComponent<csMapLinkedController>();

		// Popups start closed.
		GameObject message = NewUI("MessagePopup");
		mMessagePopup = message.AddComponent<csPopupMessage>();
		mMessagePopup.mMessageLabel = message.GetComponent<UILabel>();

		GameObject action = new GameObject("ActionPopup");
		mActionPopup = action.AddComponent<csPopupAction>();
		for(int i = 0; i < 3; i++)
		{
			GameObject button = NewUI("Button" + i);
			button.transform.parent = action.transform;
			mActionPopup.mButtons.Add(button.AddComponent<csDefaultButtonListener>());
		}

		GameObject password = NewUI("PasswordPopup");
		mPasswordPopup = password.AddComponent<csPopupPassword>();
		mPasswordPopup.mNumberLabel = password.GetComponent<UILabel>();
		for(int i = 0; i < 10; i++)
		{
			GameObject button = new GameObject("Number" + i);
			button.transform.parent = password.transform;
			csDefaultButtonListener number = button.AddComponent<csDefaultButtonListener>();
			number.mIndex = i.ToString();
			number.mListener = mPasswordPopup;
			mNumberButtons.Add(number);
		}

		GameObject character = NewUI("CharacterPopup");
		mCharacterPopup = character.AddComponent<csPopupCharacterMessage>();
		mCharacterPopup.mMessageLabel = character.GetComponent<UILabel>();
		mCharacterPopup.mFaceObject = new GameObject("Face");
		mCharacterPopup.mFaceObject.AddComponent<Animator>();
		mCharacterPopup.mFaceObject.transform.parent = character.transform;

		// The show animation of each type ends with the event StartAnimationDone.
		GameObject center = NewUI("CenterMessage");
		mCenterMessage = center.AddComponent<csCenterMessageController>();
		mCenterMessage.mMessageLabel = center.GetComponent<UILabel>();
		mCenterMessage.mAnimator = center.AddComponent<Animator>();
		center.AddComponent<csCenterMessageAnim>().mController = mCenterMessage;
		foreach(string type in new string[] { "", "1", "2", "3" })
		{
			mCenterMessage.mAnimator.AddEvent("show" + type, "StartAnimationDone", CenterMessageTime);
		}

		GameObject timer = NewUI("TimerUI");
		mTimerUI = timer.AddComponent<csTimerUIController>();
		mTimerUI.mTimerLabel = timer.GetComponent<UILabel>();

		// The cover's fades end with their animation events.
		GameObject cover = new GameObject("BlackCoverUnderUI");
		mBlackCover = cover.AddComponent<csBlackCoverUnderUIComponent>();
		mBlackCover.mController = mPlayController;
		mBlackCover.mAnimator = cover.AddComponent<Animator>();
		mBlackCover.mAnimator.AddEvent("enable", "EanbleAnimationDone", CoverTime);
		mBlackCover.mAnimator.AddEvent("disable", "DisableAnimationDone", CoverTime);
		mBlackCover.mAnimator.AddEvent("enable_end", "LabelMentChanage", 3f);
		mBlackCover.mAnimator.AddEvent("enable_end", "EanbleAnimationDone", 6f);
		mBlackCover.mLabelObject = NewUI("CoverLabel");
		mBlackCover.mLabelObject.transform.parent = cover.transform;
		mBlackCover.mWhiteCover = new GameObject("WhiteCover");
		mBlackCover.mWhiteCover.AddComponent<Animator>();
		mBlackCover.mWhiteCover.transform.parent = cover.transform;

		mShadow = new GameObject("Shadow");
		mShadow.AddComponent<SpriteRenderer>();
		mShadow.SetActive(false);

		new GameObject("BackgroundBlack").AddComponent<SpriteRenderer>();

		mKeyPad = new GameObject("KeyPad");

		mSkipButton = new GameObject("SkipButton");
		csSkipButton skip = mSkipButton.AddComponent<csSkipButton>();
		skip.mPlayController = mPlayController;
		skip.mMessagePopup = message;
		mSkipButton.SetActive(false);

		GameObject cameraBase = new GameObject("TrackingCameraBase");
		mCamera = cameraBase.AddComponent<csCameraTracking>();
		mCamera.mAnimator = cameraBase.AddComponent<Animator>();
		mCamera.mCamera = new GameObject("Camera");
		mCamera.mCamera.AddComponent<Camera>();
		mCamera.mCamera.transform.parent = cameraBase.transform;

		foreach(string emotion in new string[] { "EmotionExclamation", "EmotionQuestion" })
		{
			GameObject bubble = new GameObject(emotion);
			bubble.AddComponent<SpriteRenderer>();
			Resources.RegisterPrefab(emotion, bubble);
		}

		Resources.RegisterPrefab("PlayerCharacter", NewPlayer());
		GameObject player = Object.Instantiate(Resources.Load("PlayerCharacter")) as GameObject;
		player.name = "PlayerCharacter";

		mPlayController.mPlayerObject = player;
		mPlayController.mPlayerCamera = cameraBase;
		mPlayController.mSkipButton = mSkipButton;
		mPlayController.mMessagePopupController = mMessagePopup;
		mPlayController.mActionPopupController = mActionPopup;
		mPlayController.mPasswordPopupController = mPasswordPopup;
		mPlayController.mCharacterPopupController = mCharacterPopup;
		mPlayController.mCenterMessageController = mCenterMessage;
		mPlayController.mTimerUIController = mTimerUI;
		mPlayController.mBlackCoverUnderUI = mBlackCover;
		mPlayController.mShadowObject = mShadow;
		mPlayController.mKeyPad = mKeyPad;

		foreach(GameObject popup in new GameObject[] { message, action, password, character, center, timer, mBlackCover.mLabelObject })
		{
			popup.SetActive(false);
		}
	}

	// The player: controller, nav and collider on the root, sprite and animator on a child.
	static GameObject NewPlayer()
	{
		GameObject player = new GameObject("PlayerCharacter");
		GameObject sprite = new GameObject("Sprite");
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<Animator>();
		sprite.transform.parent = player.transform;
		player.AddComponent<csCharacterController>();
		player.AddComponent<csCharacterNav>();
		player.AddComponent<CircleCollider2D>();
		return player;
	}

	static GameObject NewUI(string _name)
	{
		GameObject go = new GameObject(_name);
		go.AddComponent<UILabel>();
		return go;
	}

	public csCharacterController Player
	{
		get { return mPlayController.mPlayerObject.GetComponent<csCharacterController>(); }
	}

	/// <summary>The player picks choice _index (zero-based) of the open choice popup.</summary>
	public void PickChoice(int _index)
	{
		mActionPopup.mButtons[_index].ButtonAction();
	}

	/// <summary>The player presses these digits on the open password pad.</summary>
	public void PressDigits(string _digits)
	{
		foreach(char c in _digits)
		{
			mNumberButtons[c - '0'].ButtonAction();
		}
	}

	/// <summary>
	/// The player holds _direction until _tiles tiles are walked, then lets go; _frame runs one
	/// frame. The key goes up once the last tile's step has begun, or when the walk has stopped or
	/// the player died.
	/// </summary>
	public void HoldDirection(string _direction, int _tiles, System.Action _frame)
	{
		Vector2 index = Player.mCurrentIndex;
		int walked = 1;
		Player.InputDirection(_direction);
		while(walked < _tiles && Player.mInputString != "Default" && Player.mIsEnable)
		{
			_frame();
			if(Player.mCurrentIndex != index)
			{
				index = Player.mCurrentIndex;
				walked++;
			}
		}
		Player.InputRelease();
	}
}
