/*
 * Drives the play controller of a built scene through map loads, popups, centre messages, the
 * timer, the black cover and Recompose, and checks what receivers hear back and in what order.
 * Every test but the first calls StartGame, which registers the first map, builds the scene and
 * runs two frames. The shared mScene field then backs Play. Load passes the target map, tile and
 * facing to the controller through its player-info dictionary and load mode, then calls
 * CurrentLoadMap. Recorder and the two nested receivers keep tags in arrival order, so each test
 * can compare the whole call sequence.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The play controller: a new game and map loads, the popups, the centre message, the timer, the
/// black cover, the skip button and Recompose; then the callback rules they rest on.
/// </summary>
public class PlayCoreTests : HostTest
{
	/// <summary>
	/// Set by StartGame or by the test itself; Play reads its controller from it, so it must be
	/// built before Play is used.
	/// </summary>
	SceneMainHost mScene;

	// A map controller that records its start and the tags it hears.
	public class RecordingMap : csEventTileMapBase
	{
		/// <summary>
		/// The first test reads this list after one frame and again after two, so the entry order
		/// shows SettingDoneListener arriving before CustomStart.
		/// </summary>
		public List<string> mHeard = new List<string>();

		public override void CustomStart()
		{
			mHeard.Add("CustomStart");
		}

		public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
		{
			mHeard.Add(_tag);
		}
	}

	// A receiver that opens the next message popup from inside its callback.
	public class ChainReceiver : csEventReceiver
	{
		/// <summary>
		/// Must be set before the first callback arrives, since Listener uses it to open the second
		/// popup.
		/// </summary>
		public csPlayGameController mPlay;
		public List<string> mHeard = new List<string>();

		public override void Listener(string _tag = "", Dictionary<string, string> _info = null)
		{
			mHeard.Add(_tag);
			// Only the first tag opens another popup, so closing the second one ends the chain.
			if(_tag == "first")
			{
				mPlay.ShowMessagePopup("second text", this, "second");
			}
		}
	}

	void StartGame()
	{
		MapHost.BuildFirstMap();
		mScene = SceneMainHost.Build();
		// Run(0.1f) with its 0.05 s step runs two frames: t = 0 and t = 0.05 pass the check, and t
		// = 0.1 does not.
		Run(0.1f);
	}

	csPlayGameController Play
	{
		get { return mScene.mPlayController; }
	}

	/// <summary>
	/// Each call makes its own GameObject, so separate recorders keep separate tag lists.
	/// </summary>
	Recorder NewRecorder()
	{
		return new GameObject("Recorder").AddComponent<Recorder>();
	}

	void Load(string _name, int _x, int _y, string _direction)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic["NAME"] = _name;
		dic["UserCurrentMapPosX"] = _x.ToString();
		dic["UserCurrentMapPosY"] = _y.ToString();
		dic["UserCurrentMapDirection"] = _direction;
		Play.mCurrentPlayerInfoDic = dic;
		Play.mIsLoadMode = "currentload";
		Play.CurrentLoadMap();
	}

	[Fact]
	public void NewGameLoadsFirstMapPlacesPlayerThenSettingDoneThenCustomStart()
	{
		// An 8 by 8 map under the first map's name, carrying a recording controller, so the new
		// game loads it and its calls can be seen.
		MapHost map = new MapHost("TileMap_1_1_generated", 8, 8);
		map.AddController<RecordingMap>();
		map.Register();
		mScene = SceneMainHost.Build();
		// After one frame only SettingDoneListener has been heard; CustomStart shows up on the
		// following frame.
		Host.Frame(0.05f);

		RecordingMap controller = Play.mMapContainer.GetComponent<RecordingMap>();
		Assert.Equal(new List<string> { "SettingDoneListener" }, controller.mHeard);
		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);
		// New-game placement is expected at tile (5, 5) facing DOWN, with the same tile object as
		// both start and current tile. The player is expected to be wired to the tile controller,
		// the camera and the map controller.
		GameObject tile = Play.mMapContainer.GetComponent<csTileController>().GetGameObjectIndex(5, 5);
		Assert.Same(tile, mScene.Player.mPlayerStartTile);
		Assert.Same(tile, mScene.Player.mCurrentPlayerTile);
		Assert.Equal(new Vector2(5, 5), mScene.Player.mCurrentIndex);
		Assert.Equal("DOWN", mScene.Player.mCharacterDirection);
		Assert.Equal(tile.transform.position, Play.mPlayerObject.transform.position);
		Assert.Same(Play.mPlayerObject, Play.mMapContainer.GetComponent<csTileController>().mPlayerObject);
		Assert.Same(Play.mPlayerObject, mScene.mCamera.mTargetObject);
		Assert.Same(mScene.Player, controller.mCharController);

		Host.Frame(0.05f);
		Assert.Equal(new List<string> { "SettingDoneListener", "CustomStart" }, controller.mHeard);
	}

	[Fact]
	public void NewGamePlaysThePrologueWalkAndGivesTheKeypad()
	{
		StartGame();
		Assert.Equal(new Vector2(5, 5), mScene.Player.mCurrentIndex);
		// 4 s is 80 frames. By then the prologue walk has moved the player one tile down to (5,
		// 6), input is back on, the keypad shows and PROLOGUE reads Y.
		Run(4f);
		Assert.Equal(new Vector2(5, 6), mScene.Player.mCurrentIndex);
		Assert.True(mScene.Player.mIsEnable);
		Assert.True(mScene.mKeyPad.activeSelf);
		Assert.Equal("Y", mScene.mInfoController.GetStringData("PROLOGUE"));
	}

	[Fact]
	public void CurrentLoadMapMovesThePlayerAndARestartGoesOnFromThere()
	{
		StartGame();
		GameObject oldMap = Play.mMapContainer;
		Load("TileMap_1_1_store_generated", 1, 2, "UP");
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
		// see, so the old container is compared with == instead.
		Assert.True(oldMap == null);
		Assert.Equal("TileMap_1_1_store_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(1, 2), mScene.Player.mCurrentIndex);
		Assert.Equal("UP", mScene.Player.mCharacterDirection);
		// After a load, the navigator is expected to use the new map's tile controller.
		Assert.Same(Play.mMapContainer.GetComponent<csTileController>(), Play.mPlayerObject.GetComponent<csCharacterNav>().mTileController);

		// A fresh host and scene still come back on the store map at (1, 2), so the loaded place
		// is expected to outlive the reset.
		Host.Reset();
		StartGame();
		Assert.Equal("TileMap_1_1_store_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(1, 2), mScene.Player.mCurrentIndex);
	}

	[Fact]
	public void SkipButtonClosesThePopupAndReturnsToTheFirstMapBehindTheCover()
	{
		StartGame();
		Load("TileMap_1_1_store_generated", 1, 1, "UP");
		Run(0.1f);
		Recorder recorder = NewRecorder();
		// A popup left open under its own tag; the skip is expected to close it and call back once
		// with that tag.
		Play.ShowMessagePopup("left open", recorder, "old");
		mScene.mSkipButton.SetActive(true);
		mScene.mSkipButton.GetComponent<csSkipButton>().LoadMap();
		Assert.Contains("enable", mScene.mBlackCover.mAnimator.Triggers);
		// 0.6 s is 12 frames, enough here for the cover to play and the first map to reload at (5,
		// 5) facing DOWN.
		Run(0.6f);

		Assert.Equal("TileMap_1_1_generated", Play.mCurrentMapString);
		Assert.Equal(new Vector2(5, 5), mScene.Player.mCurrentIndex);
		Assert.Equal("DOWN", mScene.Player.mCharacterDirection);
		Assert.False(mScene.mSkipButton.activeSelf);
		Assert.False(mScene.mMessagePopup.gameObject.activeSelf);
		Assert.Equal(new List<string> { "old" }, recorder.mTags);
	}

	[Fact]
	public void RecomposeRebuildsADestroyedPlayerOnTheEntryTileBeforeOrAfterALoad()
	{
		StartGame();
		Object.Destroy(Play.mPlayerObject);
		// A destroyed player is expected to be rebuilt on the entry tile (5, 5) and rewired to the
		// map controller and camera.
		Play.Recompose();
		Assert.True(Play.mPlayerObject != null);
		Assert.Equal(new Vector2(5, 5), mScene.Player.mCurrentIndex);
		Assert.Same(mScene.Player, Play.mMapContainer.GetComponent<csEventTileMapBase>().mCharController);
		Assert.Same(Play.mPlayerObject, mScene.mCamera.mTargetObject);

		Object.Destroy(Play.mPlayerObject);
		Load("TileMap_1_1_store_generated", 1, 2, "DOWN");
		Assert.Equal(new Vector2(1, 2), mScene.Player.mCurrentIndex);
		// The load has already made a live player, so Recompose is expected to keep that same
		// object.
		GameObject player = Play.mPlayerObject;
		Play.Recompose();
		Assert.Same(player, Play.mPlayerObject);
	}

	[Fact]
	public void MessagePopupCallsBackOnlyOnceClosed()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		Play.ShowMessagePopup("text", recorder, "CLOSED");
		// A full second of frames does not close a message popup; only MessageButtonAction does,
		// and the info it passes is null.
		Run(1f);
		Assert.Empty(recorder.mTags);
		Assert.True(Play.IsPopupOpen());
		Assert.Equal("text", mScene.mMessagePopup.mMessageLabel.text);

		mScene.mMessagePopup.MessageButtonAction();
		Assert.Equal(new List<string> { "CLOSED" }, recorder.mTags);
		Assert.Null(recorder.mInfos[0]);
		Assert.False(Play.IsPopupOpen());
		// A second press on the closed popup must not call back again.
		mScene.mMessagePopup.MessageButtonAction();
		Assert.Single(recorder.mTags);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ChoicePopupAnswersThePickedIndex(int _pick)
	{
		StartGame();
		Recorder recorder = NewRecorder();
		Play.ShowActionPopup(new List<string> { "take", "nothing" }, recorder, "Get");
		Assert.Empty(recorder.mTags);
		Assert.Equal("nothing", mScene.mActionPopup.mButtons[1].GetComponent<UILabel>().text);
		// Two choices fill buttons 0 and 1, and button 2 is expected to be hidden.
		Assert.False(mScene.mActionPopup.mButtons[2].gameObject.activeSelf);

		mScene.PickChoice(_pick);
		Assert.Equal(new List<string> { "Get" }, recorder.mTags);
		// The picked index comes back as a string under RESULT; for example, pick 1 gives "1".
		Assert.Equal(_pick.ToString(), recorder.mInfos[0]["RESULT"]);
		Assert.False(mScene.mActionPopup.gameObject.activeSelf);
	}

	[Fact]
	public void PasswordPopupAnswersTheDigitsWithLeadingZerosAndCancelSendsNothing()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		// Length 3 means the callback waits for the third digit. The answer keeps the leading zero
		// as the string "058" rather than a number.
		Play.ShowPasswordPopup(3, recorder, "PASS");
		mScene.PressDigits("05");
		Assert.Empty(recorder.mTags);
		mScene.PressDigits("8");
		Assert.Equal(new List<string> { "PASS" }, recorder.mTags);
		Assert.Equal("058", recorder.mInfos[0]["RESULT"]);
		Assert.False(mScene.mPasswordPopup.gameObject.activeSelf);

		Play.ShowPasswordPopup(3, recorder, "PASS");
		mScene.PressDigits("3");
		// Closing after one digit sends no tag. The next popup starts empty, so the RESULT is
		// "305" and not a value carried over from the 3.
		mScene.mPasswordPopup.CloseButtonAction();
		Play.ShowPasswordPopup(3, recorder, "AGAIN");
		mScene.PressDigits("305");
		Assert.Equal(new List<string> { "PASS", "AGAIN" }, recorder.mTags);
		Assert.Equal("305", recorder.mInfos[1]["RESULT"]);
	}

	[Fact]
	public void DialogueShowsTheLinesInOrderThenCallsBackOnce()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		List<ConversationData> lines = new List<ConversationData>();
		lines.Add(ConversationData.CreateData("hello", "ari_basic"));
		lines.Add(ConversationData.CreateData("bye", "i_smile"));
		// Each line carries a text and a face trigger, and the faces fire in order as the lines
		// show.
		Play.ShowCharacterUserMessagePopup(lines, recorder, "EVENT_2");

		Assert.Equal("hello", mScene.mCharacterPopup.mMessageLabel.text);
		mScene.mCharacterPopup.MessageButtonAction();
		Assert.Equal("bye", mScene.mCharacterPopup.mMessageLabel.text);
		Assert.Equal(new List<string> { "ari_basic", "i_smile" }, mScene.mCharacterPopup.mFaceObject.GetComponent<Animator>().Triggers);
		Assert.Empty(recorder.mTags);
		// Only closing the last line calls back, and the popup is then expected to be closed.
		mScene.mCharacterPopup.MessageButtonAction();
		Assert.Equal(new List<string> { "EVENT_2" }, recorder.mTags);
		Assert.False(Play.IsPopupOpen());
	}

	[Fact]
	public void CenterMessagesPlayInTurnAndEachRequestCallsBackAfterItsLastText()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		// The single request queues behind the multi one. MULTI is heard after "two" ends, and
		// before "three" shows.
		Play.ShowCenterMessageMulti(new List<string> { "one", "two" }, recorder, "MULTI", "1");
		Play.ShowCenterMessageSingle("three", recorder, "SINGLE", "2");
		Assert.Equal("one", mScene.mCenterMessage.mMessageLabel.text);

		// Each run of CenterMessageTime plus one 0.05 s frame moves on by one text. The trigger
		// names follow the last argument, giving show1, show1, show2.
		Run(SceneMainHost.CenterMessageTime + 0.05f);
		Assert.Equal("two", mScene.mCenterMessage.mMessageLabel.text);
		Assert.Empty(recorder.mTags);
		Run(SceneMainHost.CenterMessageTime + 0.05f);
		Assert.Equal(new List<string> { "MULTI" }, recorder.mTags);
		Assert.Equal("three", mScene.mCenterMessage.mMessageLabel.text);
		Run(SceneMainHost.CenterMessageTime + 0.05f);
		Assert.Equal(new List<string> { "MULTI", "SINGLE" }, recorder.mTags);
		Assert.False(mScene.mCenterMessage.gameObject.activeSelf);
		Assert.Equal(new List<string> { "show1", "show1", "show2" }, mScene.mCenterMessage.mAnimator.Triggers);
	}

	[Fact]
	public void TimerCountsDownAndCallsBackAtZero()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		Play.ShowTimerUI(3, recorder, "CharDie");
		// With a count of 3, after 2.05 s the count reads 1. One more second reaches zero, calls
		// CharDie once and hides the timer. Two more seconds bring no second call.
		Run(2.05f);
		Assert.Equal(1, Play.mTimerUIController.GetCurrentCount());
		Assert.Equal("1", mScene.mTimerUI.mTimerLabel.text);
		Assert.Empty(recorder.mTags);
		Run(1f);
		Assert.Equal(new List<string> { "CharDie" }, recorder.mTags);
		Assert.False(mScene.mTimerUI.gameObject.activeSelf);
		Run(2f);
		Assert.Single(recorder.mTags);
	}

	[Fact]
	public void TimerResumeKeepsARunningCountElseStartsFromTheSavedOneAndStopIsSilent()
	{
		StartGame();
		Recorder first = NewRecorder();
		Recorder second = NewRecorder();
		Play.ShowTimerUI(5, first, "CharDie");
		Run(2.05f);
		Play.ShowTimerResume(second, "CharDie");
		// Resume during a running 5 count keeps that count, so it reads 3 after 2.05 s.
		Assert.Equal(3, Play.mTimerUIController.GetCurrentCount());
		Play.StopTimerUI();
		// A second stop in a row is expected to do nothing; neither recorder hears a tag
		// afterwards.
		Play.StopTimerUI();
		Run(4f);
		Assert.Empty(first.mTags);
		Assert.Empty(second.mTags);

		// With no timer running, resume starts from the saved TileMap_5_TimeCount value, here 2,
		// so the tag arrives within 2 s.
		mScene.mInfoController.SetStringData("TileMap_5_TimeCount", "2");
		Play.ShowTimerResume(second, "CharDie");
		Run(2f);
		Assert.Equal(new List<string> { "CharDie" }, second.mTags);
	}

	[Fact]
	public void BlackCoverCallsBackAfterItsAnimationEvent()
	{
		StartGame();
		Run(1f);
		Recorder recorder = NewRecorder();
		Play.EnableBlackCoverUnderUI(recorder, "BLACK");
		Assert.Empty(recorder.mTags);
		// Enable and disable each call back only after CoverTime has passed, not at the call
		// itself.
		Run(SceneMainHost.CoverTime + 0.05f);
		Assert.Equal(new List<string> { "BLACK" }, recorder.mTags);
		Play.DisableBlackCoverUnderUI(recorder, "CLEAR");
		Run(SceneMainHost.CoverTime + 0.05f);
		Assert.Equal(new List<string> { "BLACK", "CLEAR" }, recorder.mTags);
	}

	[Fact]
	public void CallbackMayOpenTheNextPopup()
	{
		StartGame();
		ChainReceiver chain = new GameObject("Chain").AddComponent<ChainReceiver>();
		chain.mPlay = Play;
		Play.ShowMessagePopup("first text", chain, "first");
		mScene.mMessagePopup.MessageButtonAction();
		// The second popup, opened from inside the first one's callback, is expected to stay open.
		Assert.True(mScene.mMessagePopup.gameObject.activeSelf);
		Assert.Equal("second text", mScene.mMessagePopup.mMessageLabel.text);
		mScene.mMessagePopup.MessageButtonAction();
		Assert.Equal(new List<string> { "first", "second" }, chain.mHeard);
	}

	[Fact]
	public void ADestroyedListenerIsNotCalledBack()
	{
		StartGame();
		Recorder recorder = NewRecorder();
		Play.ShowMessagePopup("text", recorder, "GONE");
		Play.ShowTimerUI(1, recorder, "GONE");
		// The receiver's object is destroyed before either callback fires. Neither the popup close
		// nor the 1-unit timer's end reaches it.
		Object.Destroy(recorder.gameObject);
		mScene.mMessagePopup.MessageButtonAction();
		Run(1.1f);
		Assert.Empty(recorder.mTags);
	}

	[Fact]
	public void EmotionBubbleStandsOverTheTargetAndGoesAfterItsTime()
	{
		StartGame();
		GameObject target = new GameObject("Npc");
		target.transform.position = new Vector3(2, 3, 0);
		Play.ShowEmotionPopup(csCharacterEmotionController.EmotionType.EmotionQuestion, 1f, target, 0.5f);
		Transform bubble = target.transform.GetChild(0);
		// The bubble is a child of the target, offset by 0.5 above the target's y of 3, which
		// gives 3.5. After its 1 s time it is destroyed.
		Assert.Equal(3.5f, bubble.position.y);
		Run(1.1f);
		Assert.True(bubble.gameObject == null);
	}

	[Fact]
	public void ShakeScreenIsLightForTrueAndOneHardHitForFalse()
	{
		StartGame();
		Play.ShakeScreen(true);
		Play.ShakeScreen(false);
		// Only triggers starting with shake are kept, so other camera triggers do not disturb the
		// order. true gives shake_weak and false gives shake.
		Assert.Equal(new List<string> { "shake_weak", "shake" }, mScene.mCamera.mAnimator.Triggers.FindAll(_t => _t.StartsWith("shake")));
	}
}
