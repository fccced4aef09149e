/*
 * Checks single components outside any map. Each test creates GameObjects, attaches the component
 * under test and calls it directly or lets Run or Host.Frame pass time. Results are read from
 * AudioController, GoogleIAB, PlayerPrefs, Recorder tags and object activity. Managers come from
 * GetInstance, and one test resets the host and restores the prefs path to check what was saved.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts that run on the stand-in host alone: intro, sound, saved counts, options, billing,
/// shop and diary popups, camera, XML, texts, touches and animation events.
/// </summary>
public class HostPartsTests : HostTest
{
	[Fact]
	public void IntroHandsOverToSceneMain()
	{
		new GameObject("Intro").AddComponent<csIntroController>();
		// One 0.02 s frame is enough for the intro to load SceneMain.
		Host.Frame(0.02f);
		Assert.Equal("SceneMain", Application.loadedLevelName);
	}

	[Fact]
	public void BgmPlaysOnceStopsOldPausesResumesAndForgets()
	{
		csBGMManager bgm = csBGMManager.GetInstance();
		bgm.PlayBGM("a");
		// Asking for the playing track again does not restart it, so "a" is played only once.
		bgm.PlayBGM("a");
		Assert.True(AudioController.IsPlaying("a"));
		Assert.Single(AudioController.Played, "a");
		bgm.PlayBGM("b");
		Assert.False(AudioController.IsPlaying("a"));
		Assert.True(AudioController.IsPlaying("b"));
		bgm.PauseTimer(1f);
		Assert.False(AudioController.IsPlaying("b"));
		Run(1.1f);
		Assert.True(AudioController.IsPlaying("b"));
		bgm.CompusionStopBGM();
		Assert.False(AudioController.IsPlaying("b"));
		// After the forced stop, the pause and its timer no longer bring "b" back.
		bgm.PauseTimer(0.5f);
		Run(0.6f);
		Assert.False(AudioController.IsPlaying("b"));
	}

	[Fact]
	public void CashItemCountsAndSpeedAreSavedAcrossARestart()
	{
		csCashItemInfoManager cash = csCashItemInfoManager.GetInstance();
		// Trace: subtracting from an absent item gives null; 2 + 3 = 5; 5 − 9 is held at "0"; an
		// unknown item reads "0"; the speed starts at "20".
		Assert.Null(cash.SubItemCount("gem", "1"));
		Assert.Equal("2", cash.AddItemCount("gem", "2"));
		Assert.Equal("5", cash.AddItemCount("gem", "3"));
		Assert.Equal("0", cash.SubItemCount("gem", "9"));
		Assert.Equal("0", cash.GetItemCount("coin"));
		Assert.Equal("20", cash.GetCurrentPlayerSpeed());
		// 0 + 4 leaves gem at "4", which must still be there after the reset. The speed is saved
		// as "20" in PlayerPrefs.
		cash.AddItemCount("gem", "4");
		Host.Reset();
		PlayerPrefs.FilePath = mPrefsPath;
		cash = csCashItemInfoManager.GetInstance();
		Assert.Equal("4", cash.GetItemCount("gem"));
		Assert.Equal("20", PlayerPrefs.GetString("CURRENT_PLAYER_SPEED"));
	}

	[Fact]
	public void OptionButtonsSavedAsOffAreTurnedOff()
	{
		csPlayerSecure.GetInstance().SetString("BGM_AudioOption", "N");
		csPlayerSecure.GetInstance().SetString("Effect_AudioOption", "Y");
		csMainMessageSet set = new GameObject("Options").AddComponent<csMainMessageSet>();
		List<Animator> buttons = new List<Animator>();
		// Three buttons are given. With BGM saved off, only button 0 gets OffDefault, and buttons
		// 1 and 2 get no trigger.
		for(int i = 0; i < 3; i++)
		{
			GameObject button = new GameObject("Option" + i);
			buttons.Add(button.AddComponent<Animator>());
			set.mButtonObject.Add(button);
		}
		set.Setting();
		Assert.Equal(new[] { "OffDefault" }, buttons[0].Triggers);
		Assert.Empty(buttons[1].Triggers);
		Assert.Empty(buttons[2].Triggers);
	}

	[Fact]
	public void BillingQueriesTheFourProductsAndAPurchaseStaysUnpaid()
	{
		// A single purchase queries all four product ids and records the purchase, but nothing is
		// marked paid.
		csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_1000");
		Assert.Equal(new[] { "item_type_1000", "item_type_2000", "item_type_5000", "item_type_10000" }, GoogleIAB.Queries[0]);
		Assert.Equal(new[] { "item_type_1000" }, GoogleIAB.Purchases);
		Assert.Empty(GoogleIAB.Paid);
	}

	[Fact]
	public void ShopPopupCallsBackOnceOnOkAndAcceptButNeverOnNo()
	{
		GameObject popup = new GameObject("Shop");
		csCashShopSecondLayerController shop = popup.AddComponent<csCashShopSecondLayerController>();
		shop.mMessageaLabel = popup.AddComponent<UILabel>();
		shop.mButtonNO = new GameObject("No");
		shop.mButtonYES = new GameObject("Yes");
		shop.mButtonCLOSE = new GameObject("Close");
		Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();

		shop.ShowMessage("hello", recorder, "OK_TAG");
		Assert.Equal("hello", shop.mMessageaLabel.text);
		Assert.True(shop.mButtonCLOSE.activeSelf);
		Assert.False(shop.mButtonYES.activeSelf);
		// The plain message shows only the close button. Pressing Ok twice records OK_TAG once.
		shop.ButtonActionOk();
		shop.ButtonActionOk();
		shop.ShowMessageSelect("buy?", recorder, "BUY");
		Assert.True(shop.mButtonYES.activeSelf && shop.mButtonNO.activeSelf);
		Assert.False(shop.mButtonCLOSE.activeSelf);
		shop.ButtonActionAccept();
		shop.ShowMessageSelect("buy?", recorder, "NOPE");
		// No records nothing, so NOPE is absent. The popup ends hidden.
		shop.ButtonActionNo();
		Assert.Equal(new[] { "OK_TAG", "BUY" }, recorder.mTags);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void DiaryShowsItsEntryAndCloses()
	{
		GameObject diaryObject = new GameObject("Diary");
		csDairyController diary = diaryObject.AddComponent<csDairyController>();
		diary.mMessage = new GameObject("M").AddComponent<UILabel>();
		diary.mDate = new GameObject("D").AddComponent<UILabel>();
		diary.mTitle = new GameObject("T").AddComponent<UILabel>();
		diaryObject.SetActive(false);
		// Showing an entry activates the hidden diary and fills the labels from the MESSAGE, DATE
		// and TITLE keys.
		diary.ShowDairyData(new Dictionary<string, string> { { "MESSAGE", "m" }, { "DATE", "d" }, { "TITLE", "t" } });
		Assert.True(diaryObject.activeSelf);
		Assert.Equal(new[] { "m", "d", "t" }, new[] { diary.mMessage.text, diary.mDate.text, diary.mTitle.text });
		diary.ButtonActionClose();
		Assert.False(diaryObject.activeSelf);
	}

	[Fact]
	public void CameraReachesItsTargetAndZoomsThenCallsBackOnce()
	{
		GameObject cameraBase = new GameObject("TrackingCameraBase");
		csCameraTracking tracking = cameraBase.AddComponent<csCameraTracking>();
		tracking.mAnimator = cameraBase.AddComponent<Animator>();
		tracking.mCamera = new GameObject("Camera");
		tracking.mCamera.AddComponent<Camera>().orthographicSize = 2f;
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(3f, 4f, 0f);
		Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();

		// The target is 5 units from the origin at (3, 4). At speed 20 it is reached well within
		// the 1 s run, and ARRIVED is recorded once.
		tracking.ChangeTarget(target, 20f, recorder, "ARRIVED");
		Run(1f);
		Assert.Equal(new[] { "ARRIVED" }, recorder.mTags);
		Assert.True(Vector2.Distance(cameraBase.transform.position, target.transform.position) < 0.1f);
		// Zooming from size 2 to 4 at speed 5 within 3 s, with the result read from mTargetCamera.
		tracking.ChangeCameraSize(4f, 5f, recorder, "ZOOMED");
		Run(3f);
		Assert.Equal(new[] { "ARRIVED", "ZOOMED" }, recorder.mTags);
		Assert.True(Mathf.Abs(tracking.mTargetCamera.orthographicSize - 4f) < 0.05f);
	}

	[Fact]
	public void XmlLoadsFromResourcesAndAnAbsentNameGivesNull()
	{
		// "quest" is loaded from Resources, and its root's text is "first".
		Assert.Equal("first", csXMLParserManager.GetInstance().GetXmlDocumentFileName("quest").DocumentElement.InnerText);
		Assert.Null(csXMLParserManager.GetInstance().GetXmlDocumentFileName("absent"));
	}

	[Fact]
	public void TextsGiveTheirLabelAndAnUnknownKeyItself()
	{
		Assert.Equal("Nothing", LO.SysString("sys_event_nothing"));
		// An unknown text key is returned as it is.
		Assert.Equal("text_9_9_9", LO.String("text_9_9_9"));
		Assert.Equal("Take it", csLocalizationManager.GetInstance().GetCurrentKorean("sys_event_item_get"));
	}

	[Fact]
	public void TouchesCountOnlyWhenTheyBeganOnACollider()
	{
		GameObject counter = new GameObject("Counter");
		TestTouch touch = counter.AddComponent<TestTouch>();
		touch.CountLabel = counter.AddComponent<UILabel>();
		touch.mCamera = new GameObject("Camera").AddComponent<Camera>();
		touch.mCamera.orthographicSize = 5f;
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(2f, 0f, 0f);
		box.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
		// With orthographic size 5 and the camera at the origin, one world unit is Screen.height /
		// 10 pixels. The box centre 2 units right lands at width / 2 + 2 × height / 10; with a
		// height of 600 that is 120 px right of centre.
		Vector2 boxOnScreen = new Vector2(Screen.width / 2f + 2f * Screen.height / 10f, Screen.height / 2f);

		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = boxOnScreen });
		Host.Frame(0.02f);
		// The second frame moves the first touch over the box and starts a new touch at the
		// screen's corner, far from the box. Neither adds to the count, so it stays at 1.
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = boxOnScreen }, new Touch { phase = TouchPhase.Began, position = new Vector2(0f, 0f) });
		Host.Frame(0.02f);
		Assert.Equal("1", touch.CountLabel.text);
	}

	[Fact]
	public void AnimationEventsAreHandedOn()
	{
		Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();
		GameObject actor = new GameObject("Actor");
		Animator animator = actor.AddComponent<Animator>();
		// At 0.1 s in the default state the event reaches the recorder as DispatchAnimationEvent.
		// The 0.2 s run before the trigger lets that event fire first.
		animator.AddEvent("default", "AnimationEventAction", 0.1f);
		actor.AddComponent<csAnimationEventAction>().mNotifyObject = recorder;
		csAnimationReceiver receiver = actor.AddComponent<csAnimationReceiver>();
		receiver.mListener = recorder;
		receiver.mTag = "DOOR_OPENED";
		animator.AddEvent("open", "AnimationEventType", 0.2f);
		actor.AddComponent<csAnimationSound>().mSoundName = "sound_door";
		// In "open", both events at 0.2 s fire within the 0.3 s run: the receiver records
		// DOOR_OPENED and the sound plays.
		animator.AddEvent("open", "SoundPlay", 0.2f);
		Run(0.2f);
		animator.SetTrigger("open");
		Run(0.3f);
		Assert.Equal(new[] { "DispatchAnimationEvent", "DOOR_OPENED" }, recorder.mTags);
		Assert.True(AudioController.IsPlaying("sound_door"));

		GameObject bubble = new GameObject("Bubble");
		// Destroyed after 1 s: the bubble still exists at 0.5 s and compares equal to null at 1.1
		// s.
		csEmotionDestroy.DestroyObject(bubble, 1f);
		Run(0.5f);
		Assert.True(bubble != null);
		Run(0.6f);
		Assert.True(bubble == null);
	}
}
