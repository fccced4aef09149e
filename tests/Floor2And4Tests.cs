/*
 * Drives floor 2 and floor 4 events through the player's own inputs on small generated maps, each
 * test building its own maps before Begin. A map's controller, events and hidden or shown child
 * objects are wired onto the MapHost first. Any map a door leads to must also be registered by
 * then. Begin saves the start tile and builds the scene, and every helper below works through the
 * mHost it sets. Popups are answered in order: Close reads and shuts each message, and PickChoice
 * answers a choice. Run plays the clock forward, so timed animation events and delays fire only
 * after enough seconds have been run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Floors 2 and 4: their map controllers and the events that call them, played from the
/// player's keys and popup answers on small generated maps.
/// </summary>
public class Floor2And4Tests : HostTest
{
	/// <summary>
	/// Set by Begin; Info, Act, Use, Close, Push, AnswerNothing and Button all read it, so none of
	/// them may run before Begin.
	/// </summary>
	SceneMainHost mHost;

	// Registers the map, saves its tile as the place to go on from, builds the scene and lets the
	// map start; returns the live map's component T.
	T Begin<T>(MapHost _map, int _x, int _y) where T : Component
	{
		_map.Register();
		csPlayerSecure secure = csPlayerSecure.GetInstance();
		secure.SetString("UserCurrentMapName", _map.mName);
		secure.SetString("UserCurrentMapPosX", _x.ToString());
		secure.SetString("UserCurrentMapPosY", _y.ToString());
		secure.SetString("UserCurrentMapDirection", "DOWN");
		mHost = SceneMainHost.Build();
		Run(0.1f);
		// The component comes from the live map container, not from the prefab wired on the
		// MapHost, so tests that kept a prefab reference read live fields through this return
		// value.
		return mHost.mPlayController.mMapContainer.GetComponent<T>();
	}

	csGameInfoController Info { get { return mHost.mInfoController; } }

	// Turns to the event tile that way and acts on it.
	void Act(string _direction)
	{
		mHost.Player.InputDirection(_direction);
		mHost.Player.InputAction();
	}

	void Use(string _direction, string _item)
	{
		// One of the item is granted before each use, so a second Use of the same item still has
		// one to spend; after a single use the count reads "0".
		Info.AddItemCount(_item, "1");
		mHost.Player.InputDirection(_direction);
		mHost.Player.InputUseItem(_item);
	}

	// The open message's text, as the player closes it.
	string Close()
	{
		// Calling Close while no message is open fails the test here.
		Assert.True(mHost.mMessagePopup.gameObject.activeSelf);
		// The text is read before the button is pressed, because closing can bring up the next
		// message, as the two different texts from the chair show.
		string text = mHost.mMessagePopup.mMessageLabel.text;
		mHost.mMessagePopup.MessageButtonAction();
		return text;
	}

	// A push (or take) offered after one message: the text that answers it.
	string Push(string _direction)
	{
		Act(_direction);
		Close();
		// Choice 0 is the first one offered; AnswerNothing takes choice 1 instead.
		mHost.PickChoice(0);
		return Close();
	}

	// A 4_x message event answered "nothing": no text follows.
	void AnswerNothing(string _direction)
	{
		Act(_direction);
		Close();
		mHost.PickChoice(1);
		// After choice 1, neither the message popup nor the centre message may be left open.
		Assert.False(mHost.mMessagePopup.gameObject.activeSelf);
		Assert.False(mHost.mCenterMessage.gameObject.activeSelf);
	}

	// 2_8: the screen's movie ends with "HammerDrop" after 1 s.
	static csTileMap_2_8_Controller Map28(MapHost _map)
	{
		csTileMap_2_8_Controller c = _map.AddController<csTileMap_2_8_Controller>();
		c.mScreenAnimator = _map.AddAnimator(_map.mRoot, "Screen");
		// Trigger "play" raises "HammerDrop" after 1 s, which is why the hammer test runs exactly
		// 1 s before checking the drop.
		c.mScreenAnimator.AddEvent("play", "HammerDrop", 1f);
		// Animation events are sent to components on the animator's own object, so the event is
		// received by this component, which holds the controller.
		c.mScreenAnimator.gameObject.AddComponent<csEvent_2_8_screen_anim>().mTileController = c;
		c.mHammerObject = _map.AddChild(_map.Tile(2, 1), "Hammer", false);
		c.mBloodTextObject1 = _map.AddChild(_map.mRoot, "Blood1", false);
		c.mBloodTextObject2 = _map.AddChild(_map.mRoot, "Blood2", false);
		return c;
	}

	[Fact]
	public void ElectricWireFromTheChairShowsTheFirstBloodText()
	{
		// On a 3x3 map with the player at (1,1), LEFT faces the chair at (0,1), RIGHT faces (2,1),
		// UP faces (1,0) and DOWN faces (1,2).
		MapHost map = new MapHost("TileMap_2_8_generated", 3, 3);
		Map28(map);
		map.AddEvent<csEvent_2_2_chair>(0, 1);
		csTileMap_2_8_Controller c = Begin<csTileMap_2_8_Controller>(map, 1, 1);

		Act("LEFT");
		Assert.Equal("text_2_8_7", Close());
		Assert.Equal("text_2_8_8", Close());
		// Two messages come before the choice; taking it gives one wire and shows only the first
		// blood text.
		mHost.PickChoice(0);

		Assert.Equal("1", Info.ItemCount("item_2_8_electric_wire"));
		Assert.True(c.mBloodTextObject1.activeSelf);
		Assert.False(c.mBloodTextObject2.activeSelf);
		// A second try at the chair opens no message, so the wire can be taken only once.
		Act("LEFT");
		Assert.False(mHost.mMessagePopup.gameObject.activeSelf);
	}

	[Fact]
	public void HammerDropsAtTheEndOfTheMovieAndItsPickupShowsTheSecondBloodText()
	{
		// This is saved before the scene is built, so the map starts with this flag already set to
		// Y.
		csPlayerSecure.GetInstance().SetString("item_2_6_tape_used", "Y");
		MapHost map = new MapHost("TileMap_2_8_generated", 3, 3);
		csTileMap_2_8_Controller prefab = Map28(map);
		map.AddEvent<csEvent_2_8_hammer>(2, 1).mTileController = prefab;
		csTileMap_2_8_Controller c = Begin<csTileMap_2_8_Controller>(map, 1, 1);

		// Before the drop there is nothing to take.
		Act("RIGHT");
		// Before the movie ends, acting on the hammer tile opens nothing and the hammer stays
		// hidden.
		Assert.False(mHost.mMessagePopup.gameObject.activeSelf);
		Assert.False(c.mHammerObject.activeSelf);

		Run(1f);
		Assert.Equal("Y", Info.GetStringData("MovieAnimationDone"));
		Assert.True(c.mHammerObject.activeSelf);

		Act("RIGHT");
		Assert.Equal("text_2_8_9", Close());
		mHost.PickChoice(0);
		Assert.Equal("1", Info.ItemCount("item_2_8_hammer"));
		Assert.False(c.mHammerObject.activeSelf);
		Assert.True(c.mBloodTextObject2.activeSelf);
	}

	[Fact]
	public void TapeInTheVideoIsHeardAndBloodyTapesBringOneMonster()
	{
		MapHost.RegisterMonster("Monster_Fish_People_Base");
		MapHost map = new MapHost("TileMap_2_9_generated", 3, 3);
		csTileMap_2_9_Controller prefab = map.AddController<csTileMap_2_9_Controller>();
		csEvent_2_8_video video = map.AddEvent<csEvent_2_8_video>(2, 1);
		video.mLightObject = map.AddChild(map.Tile(2, 1), "Light", true);
		video.mTileController = prefab;
		csTileMap_2_9_Controller c = Begin<csTileMap_2_9_Controller>(map, 1, 1);
		// The video sound plays only after a tape is used, not at the start.
		Assert.False(AudioController.IsPlaying("sound_2_97_video"));

		Use("RIGHT", "item_2_6_tape");
		Assert.True(AudioController.IsPlaying("sound_2_97_video"));
		Assert.Equal("0", Info.ItemCount("item_2_6_tape"));
		// The plain tape plays the video sound and is spent, but brings no monster.
		Assert.Null(c.mMonster);

		Use("RIGHT", "item_2_7_bloody_tape_1");
		GameObject monster = c.mMonster;
		Assert.NotNull(monster.GetComponent<csMonsterNav>());
		Use("RIGHT", "item_2_7_bloody_tape_1");
		// A second bloody tape leaves the same object in mMonster, so only one monster is made.
		Assert.Same(monster, c.mMonster);
	}

	[Fact]
	public void SkullsSetRightOpenTheDeskThenLaughTheMonsterIn()
	{
		MapHost.RegisterMonster("Monster_Fish_People_Base");
		MapHost map = new MapHost("TileMap_2_6_generated", 3, 3);
		csTileMap_2_6_Controller prefab = map.AddController<csTileMap_2_6_Controller>();
		prefab.mDeskDraw1 = map.AddChild(map.mRoot, "Draw1", false);
		prefab.mDeskDraw2 = map.AddChild(map.mRoot, "Draw2", false);
		prefab.mSketchObject = map.AddChild(map.mRoot, "Sketch", false);
		prefab.mMonsterBeginTile = map.Tile(0, 2);
		// Each row holds x, y and the correct index. The presses below match these values: UP once
		// for (1,0) with 1, LEFT twice for (0,1) with 2, and RIGHT once for (2,1) with 1.
		int[,] skulls = { { 1, 0, 1 }, { 0, 1, 2 }, { 2, 1, 1 } };
		List<csEvent_2_6_skull> list = new List<csEvent_2_6_skull>();
		for (int i = 0; i < 3; i++)
		{
			csEvent_2_6_skull skull = map.AddEvent<csEvent_2_6_skull>(skulls[i, 0], skulls[i, 1]);
			skull.mSkullAnimator = map.AddAnimator(map.Tile(skulls[i, 0], skulls[i, 1]), "Skull");
			skull.mTileController = prefab;
			skull.mCorrectIndex = skulls[i, 2];
			list.Add(skull);
		}
		prefab.mSkullComponent1 = list[0];
		prefab.mSkullComponent2 = list[1];
		prefab.mSkullComponent3 = list[2];
		csTileMap_2_6_Controller c = Begin<csTileMap_2_6_Controller>(map, 1, 1);

		Act("UP");
		Act("LEFT");
		Act("LEFT");
		// After two of the three skulls are set, the desk is still shut; it opens only with the
		// last one.
		Assert.False(c.mDeskDraw1.activeSelf);
		Act("RIGHT");

		Assert.True(c.mDeskDraw1.activeSelf);
		Assert.True(c.mDeskDraw2.activeSelf);
		Assert.Equal("Y", Info.GetStringData("Event_2_6_desk_Open"));
		Assert.Contains("laugh", c.mSkullComponent1.mSkullAnimator.Triggers);
		Assert.True(AudioController.IsPlaying("sound_2_92_skull_laugh"));
		// When the laugh starts, no monster is there yet; one is present only after 5.1 s have
		// been run.
		Assert.Null(c.mMonster);
		Run(5.1f);
		Assert.NotNull(c.mMonster);
	}

	[Fact]
	public void ComputerCode058ClearsTheQuestAndThenTheEyeOf21Scares()
	{
		MapHost map = new MapHost("TileMap_2_9_generated", 3, 3);
		map.AddController<csTileMap_2_9_Controller>();
		csEvent_2_9_computer computer = map.AddEvent<csEvent_2_9_computer>(2, 1);
		computer.mComputerAnimator = map.AddAnimator(map.Tile(2, 1), "Computer");
		computer.mShowType1 = map.AddChild(map.Tile(2, 1), "Show1", false);
		computer.mShowType2 = map.AddChild(map.Tile(2, 1), "Show2", false);
		computer.mShowType3 = map.AddChild(map.Tile(2, 1), "Show3", false);
		// The door on (1,2), under the player, leads to the hall; the hall map must be registered
		// before Begin so that the door has a map to load.
		map.AddDoor(1, 2, "TileMap_2_1_generated", 1, 0, "DOWN");

		MapHost hall = new MapHost("TileMap_2_1_generated", 3, 3);
		csTileMap_2_1_Controller prefab = hall.AddController<csTileMap_2_1_Controller>();
		prefab.mEyeObject1 = hall.AddChild(hall.mRoot, "Eye1", false);
		prefab.mEyeObject2 = hall.AddChild(hall.mRoot, "Eye2", false);
		prefab.mEyeObject3 = hall.AddChild(hall.mRoot, "Eye3", false);
		prefab.mEyeObject4 = hall.AddChild(hall.mRoot, "Eye4", false);
		prefab.mGhostEffectAnimator = hall.AddAnimator(hall.mRoot, "Ghost");
		prefab.mDownDoor = hall.AddEvent<csItemHaveEvent>(0, 2);
		prefab.mBloodObject = hall.AddChild(hall.mRoot, "Blood", false);
		csEventPassTile pass = hall.Tile(1, 1).AddComponent<csEventPassTile>();
		pass.mTileController = prefab;
		pass.mTileMessage = "PASS_1ST";
		hall.Register();
		Begin<csTileMap_2_9_Controller>(map, 1, 1);

		// The wire goes into the computer first; only then does the action and the code 058 give
		// the clear message and the clear flag.
		Use("RIGHT", "item_2_8_electric_wire");
		mHost.Player.InputAction();
		mHost.PressDigits("058");
		Assert.Equal("text_2_9_13", Close());
		Assert.Equal("Y", Info.GetStringData("Event_2_9_computer_Clear"));

		Act("DOWN");
		// This tenth of a second lets the hall map load before its controller is read from the
		// container.
		Run(0.1f);
		csTileMap_2_1_Controller c = mHost.mPlayController.mMapContainer.GetComponent<csTileMap_2_1_Controller>();
		// Clearing the computer leaves the hall's down door unlocked.
		Assert.Equal("UNLOCK", c.mDownDoor.mEventState);
		// The door was given (1,0) facing DOWN in the hall, so one step down reaches the PASS_1ST
		// tile at (1,1).
		mHost.Player.InputDirection("DOWN");
		mHost.Player.InputRelease();
		Run(0.55f);
		// The eye is shown 0.55 s after the step and is hidden again 0.5 s later.
		Assert.True(c.mEyeObject1.activeSelf);
		Run(0.5f);
		Assert.False(c.mEyeObject1.activeSelf);
	}

	// A floor-4 map: plain controller, the button rule on the root, buttons of the given types.
	static csTileMap_4_Common Map4(MapHost _map)
	{
		// This check keeps the map from getting a second csEventTileMapBase; because GetComponent
		// also matches derived types, a controller of such a type that was added earlier counts.
		if (_map.mRoot.GetComponent<csEventTileMapBase>() == null)
		{
			_map.AddController<csEventTileMapBase>();
		}
		return _map.AddController<csTileMap_4_Common>();
	}

	/// <summary>
	/// With the player at (1,1), the 4_4 button is UP, the 4_1 button is LEFT and button ten is
	/// RIGHT. From (1,2), the rod is LEFT, the 4_7 message is RIGHT and the 4_4 message is DOWN.
	/// </summary>
	static void ButtonMap(MapHost _map)
	{
		csTileMap_4_Common common = Map4(_map);
		csEvent_4_4_button b1 = _map.AddEvent<csEvent_4_4_button>(1, 0);
		b1.mSubTileController = common;
		b1.mButtonObject = _map.AddChild(_map.Tile(1, 0), "Button", true);
		csEvent_4_1_button b2 = _map.AddEvent<csEvent_4_1_button>(0, 1);
		b2.mSubTileController = common;
		b2.mButtonObject = _map.AddChild(_map.Tile(0, 1), "Button", true);
		csEvent_4_6_button b10 = _map.AddEvent<csEvent_4_6_button>(2, 1);
		b10.mSubTileController = common;
		b10.mButtonObject = _map.AddChild(_map.Tile(2, 1), "Button", true);
		_map.AddEvent<csEvent_4_4_fishingrod>(0, 2);
		_map.AddEvent<csEvent_4_7_message>(2, 2);
		_map.AddEvent<csEvent_4_4_message>(1, 3);
	}

	[Fact]
	public void ButtonsPressedInOrderStayPressedAndLetButtonTenWork()
	{
		MapHost map = new MapHost("TileMap_4_4_generated", 3, 4);
		ButtonMap(map);
		csTileMap_4_Common common = Begin<csTileMap_4_Common>(map, 1, 1);

		Act("RIGHT");
		// Before the other buttons are pressed, button ten answers with a single message and no
		// choice.
		Assert.Equal("text_4_6_1", Close());
		Assert.Equal("text_4_1_5", Push("UP"));
		Assert.Equal("text_4_1_5", Push("LEFT"));
		// Presses 3 to 9 go straight through the rule; together with the two pushed buttons, this
		// lets the push on button ten succeed.
		for (int i = 3; i <= 9; i++)
		{
			Assert.True(common.TryToButtonIndex(i));
		}
		Assert.Equal("text_4_6_3", Push("RIGHT"));
		Assert.Equal("Y", Info.GetStringData("Event_DangerMode_Floor_Follow_Bear"));
		Act("UP");
		Assert.Equal("text_4_1_6", Close());
		// Acting on a button that is already pressed gives its message but offers no choice.
		Assert.False(mHost.mActionPopup.gameObject.activeSelf);
		mHost.Player.InputDirection("DOWN");
		mHost.Player.InputRelease();
		Run(0.6f);
		AnswerNothing("LEFT");
		AnswerNothing("RIGHT");
		AnswerNothing("DOWN");

		// Reset starts a fresh scene; pointing PlayerPrefs back at this test's file lets the
		// rebuilt map read what the first half saved, so all three buttons come back already
		// pressed and hidden.
		Host.Reset();
		PlayerPrefs.FilePath = mPrefsPath;
		map = new MapHost("TileMap_4_4_generated", 3, 4);
		ButtonMap(map);
		Begin<csTileMap_4_Common>(map, 1, 1);
		Assert.False(Button<csEvent_4_4_button>().mButtonObject.activeSelf);
		Assert.False(Button<csEvent_4_1_button>().mButtonObject.activeSelf);
		Assert.False(Button<csEvent_4_6_button>().mButtonObject.activeSelf);
	}

	T Button<T>() where T : Component
	{
		// Each button type occurs once in ButtonMap, so the first match found is the only one.
		return mHost.mPlayController.mMapContainer.GetComponentInChildren<T>();
	}

	[Fact]
	public void OutOfOrderPushIsRefusedAndItsRetryToldApart()
	{
		MapHost map = new MapHost("TileMap_4_4_generated", 3, 4);
		ButtonMap(map);
		Begin<csTileMap_4_Common>(map, 1, 1);

		// Pushing 4_1 first is refused with text_4_1_7 and the WarpDown sound; a retry is told
		// apart with text_4_1_8, and the button stays shown.
		Assert.Equal("text_4_1_7", Push("LEFT"));
		Assert.True(AudioController.IsPlaying("sound_4_102_WarpDown"));
		Assert.Equal("text_4_1_8", Push("LEFT"));
		Assert.True(Button<csEvent_4_1_button>().mButtonObject.activeSelf);
	}

	[Fact]
	public void ButtonRuleFirstPressRepeatedPressAndOrder()
	{
		MapHost map = new MapHost("TileMap_4_4_generated", 3, 3);
		Map4(map);
		csTileMap_4_Common common = Begin<csTileMap_4_Common>(map, 1, 1);

		// Before any press, IsButtonFirstPressed(1) is true; after the press it is false, and
		// pressing 1 again is still accepted.
		Assert.True(common.IsButtonFirstPressed(1));
		Assert.True(common.TryToButtonIndex(1));
		Assert.False(common.IsButtonFirstPressed(1));
		Assert.True(common.TryToButtonIndex(1));
		Assert.True(common.IsButtonPressed(1));

		// Pressing 3 before 2 is refused and leaves 3 neither pressed nor first-pressed; after 2,
		// pressing 3 succeeds.
		Assert.False(common.TryToButtonIndex(3));
		Assert.False(common.IsButtonPressed(3));
		Assert.False(common.IsButtonFirstPressed(3));
		Assert.True(common.TryToButtonIndex(2));
		Assert.True(common.TryToButtonIndex(3));
	}

	[Fact]
	public void ButtonTenBringsTheFollowingBearTo44AndShowsTheB4KeyThatOpensThe47Door()
	{
		MapHost.RegisterMonster("Monster_Bear_Base");
		for (int i = 1; i <= 9; i++)
		{
			csPlayerSecure.GetInstance().SetString("Event_4_Button_Pressed_" + i, "Y");
		}
		// Button four leaves the 4_5 bear mode set.
		csPlayerSecure.GetInstance().SetString("Event_4_5_CreateMonster_Mode", "Y");
		MapHost hall = new MapHost("TileMap_4_4_generated", 3, 3);
		csTileMap_4_4_Controller prefab = hall.AddController<csTileMap_4_4_Controller>();
		Map4(hall);
		prefab.mBloodObject1 = hall.AddChild(hall.mRoot, "Blood1", false);
		prefab.mBloodObject2 = hall.AddChild(hall.mRoot, "Blood2", false);
		prefab.mAnimalObject1 = hall.AddChild(hall.mRoot, "Animal1", true);
		hall.AddDoor(1, 2, "TileMap_4_9_generated", 1, 1, "UP");
		hall.Register();
		// 4_9 holds the key and, beside it here, the 4_7 door.
		MapHost room = new MapHost("TileMap_4_9_generated", 3, 3);
		room.AddController<csEventTileMapBase>();
		room.AddEvent<csEvent_4_9_key>(1, 0).mKeyObject = room.AddChild(room.Tile(1, 0), "Key", false);
		csItemHaveEvent door = room.AddDoor(2, 1, "TileMap_4_8_generated", 0, 0, "DOWN");
		door.gameObject.AddComponent<csEvent_4_7_door>();
		room.Register();
		MapHost map = new MapHost("TileMap_4_6_generated", 3, 3);
		csEvent_4_6_button b10 = map.AddEvent<csEvent_4_6_button>(2, 1);
		b10.mSubTileController = Map4(map);
		b10.mButtonObject = map.AddChild(map.Tile(2, 1), "Button", true);
		map.AddDoor(1, 2, "TileMap_4_4_generated", 1, 1, "DOWN");
		// Play starts on 4_6 with button ten at (2,1) and the door to 4_4 at (1,2).
		Begin<csEventTileMapBase>(map, 1, 1);

		Assert.Equal("text_4_6_3", Push("RIGHT"));
		Act("DOWN");
		Run(0.1f);
		csTileMap_4_4_Controller c = mHost.mPlayController.mMapContainer.GetComponent<csTileMap_4_4_Controller>();
		Assert.True(c.mBloodObject2.activeSelf);
		// The blood text and its message show on arrival; the message is closed before the bear's
		// 1.45 s are run.
		Close();
		Run(1.45f);
		Assert.Equal(MapHost.TilePosition(1, 1), c.mMonster.transform.position);
		// One bear stands in the map: the following one.
		Transform container = mHost.mPlayController.mMapContainer.transform;
		List<GameObject> bears = new List<GameObject>();
		for (int i = 0; i < container.childCount; i++)
		{
			if (container.GetChild(i).GetComponent<csMonsterNav>() != null)
				bears.Add(container.GetChild(i).gameObject);
		}
		Assert.Same(c.mMonster, Assert.Single(bears));
		Run(0.1f);
		// The player is held while the bear is placed and is free again 0.2 s later.
		Assert.False(mHost.Player.mIsEnable);
		Run(0.2f);
		Assert.True(mHost.Player.mIsEnable);

		// The 4_4 door at (1,2) leads to 4_9 at (1,1) facing UP, so UP then faces the key at (1,0)
		// and RIGHT faces the 4_7 door at (2,1).
		Act("DOWN");
		Run(0.1f);
		csEvent_4_9_key key = mHost.mPlayController.mMapContainer.GetComponentInChildren<csEvent_4_9_key>();
		Assert.True(key.mKeyObject.activeSelf);
		Act("UP");
		Assert.Equal("text_4_9_11", Close());
		mHost.PickChoice(0);
		Assert.Equal("1", Info.ItemCount("item_4_9_B4_key"));
		Assert.False(key.mKeyObject.activeSelf);
		mHost.Player.InputDirection("RIGHT");
		Assert.Equal("LOCK", mHost.mPlayController.mMapContainer.GetComponentInChildren<csItemHaveEvent>().mEventState);
		// InputUseItem is called directly rather than through Use, so the key taken in this test
		// is the one that opens the door.
		mHost.Player.InputUseItem("item_4_9_B4_key");
		Assert.Equal("UNLOCK", mHost.mPlayController.mMapContainer.GetComponentInChildren<csItemHaveEvent>().mEventState);
	}

	[Fact]
	public void BearOf42WalksAwayOnceItsAnimationEndsAndFreesItsTile()
	{
		MapHost map = new MapHost("TileMap_4_2_generated", 3, 3);
		csTileMap_4_2_Controller prefab = map.AddController<csTileMap_4_2_Controller>();
		prefab.mBearAnimator = map.AddAnimator(map.mRoot, "Bear");
		prefab.mBearAnimator.AddEvent("move", "AnimationDone", 2f);
		prefab.mBearAnimator.gameObject.AddComponent<csEvent_4_2_bear>().mTileController = prefab;
		prefab.mTileContainer.Add(map.Info(2, 1));
		csEvent_4_2_message message = map.AddEvent<csEvent_4_2_message>(1, 0);
		message.mFirstMessage = "text_4_2_1";
		message.mResultMessage = "text_4_2_2";
		csTileMap_4_2_Controller c = Begin<csTileMap_4_2_Controller>(map, 1, 1);

		// The only trigger at start is "move", and until its 2 s AnimationDone event has fired,
		// tile (2,1) stays closed to movement.
		Assert.Equal(new[] { "move" }, c.mBearAnimator.Triggers);
		Assert.False(c.mTileContainer[0].mEnableMove);
		AnswerNothing("UP");

		Run(2.1f);
		Assert.Equal("Y", Info.GetStringData("Event_4_2_Monster_Bear_Moved"));
		Assert.False(c.mBearAnimator.gameObject.activeSelf);
		mHost.Player.InputDirection("RIGHT");
		mHost.Player.InputRelease();
		// After the bear has gone, 0.6 s of walking RIGHT brings the player onto the freed tile
		// (2,1).
		Run(0.6f);
		Assert.Equal(new Vector2(2, 1), mHost.Player.mCurrentIndex);
	}

	[Fact]
	public void PushesOf43DropTheIciclesOneByOne()
	{
		MapHost map = new MapHost("TileMap_4_3_generated", 3, 3);
		csTileMap_4_3_Controller prefab = map.AddController<csTileMap_4_3_Controller>();
		csTileMap_4_Common common = Map4(map);
		prefab.mIceAnimator = map.AddAnimator(map.mRoot, "Ice");
		prefab.mIceAnimator.gameObject.AddComponent<csEvent_4_3_ice>().mTileController = prefab;
		for (int i = 1; i <= 3; i++)
		{
			// Each drop_i trigger raises AnimDoneType i after 1 s, so each check runs 1.1 s.
			prefab.mIceAnimator.AddEvent("drop_" + i, "AnimDoneType" + i, 1f);
		}
		prefab.mBrokenIceObject1 = map.AddChild(map.mRoot, "Ice1", false);
		prefab.mBrokenIceObject2 = map.AddChild(map.mRoot, "Ice2", false);
		prefab.mBrokenIceObject3 = map.AddChild(map.mRoot, "Ice3", false);
		csEvent_4_3_button button = map.AddEvent<csEvent_4_3_button>(2, 1);
		button.mTileController = prefab;
		button.mSubTileController = common;
		button.mButtonIndex = 3;
		button.mButtonObject = map.AddChild(map.Tile(2, 1), "Button", true);
		map.AddEvent<csEvent_4_3_message>(1, 0);
		csTileMap_4_3_Controller c = Begin<csTileMap_4_3_Controller>(map, 1, 1);

		// Button 3 pushed before 1 and 2 is refused with text_4_1_7, yet the first icicle still
		// falls.
		Assert.Equal("text_4_1_7", Push("RIGHT"));
		Run(1.1f);
		Assert.True(c.mBrokenIceObject1.activeSelf);
		Assert.False(c.mBrokenIceObject2.activeSelf);

		// Buttons 1 and 2 are pressed on the live rule component, not on the prefab's common,
		// because only the live one is consulted by the button.
		csTileMap_4_Common live = c.GetComponent<csTileMap_4_Common>();
		live.TryToButtonIndex(1);
		live.TryToButtonIndex(2);
		Assert.Equal("text_4_1_5", Push("RIGHT"));
		Run(1.1f);
		Assert.True(c.mBrokenIceObject2.activeSelf);
		Assert.Equal("Y", Info.GetStringData("Event_4_3_ICE_Drop_type2"));
		// The second push gives only the second icicle; the third stays up.
		Assert.False(c.mBrokenIceObject3.activeSelf);
		AnswerNothing("UP");
	}

	[Fact]
	public void HerringAndKnifeTakenTheLineCutAndTheDoorOpens()
	{
		MapHost map = new MapHost("TileMap_4_5_generated", 3, 4);
		csTileMap_4_5_Controller prefab = map.AddController<csTileMap_4_5_Controller>();
		csEvent_4_5_item_fish fish = map.AddEvent<csEvent_4_5_item_fish>(0, 1);
		fish.mTileController = prefab;
		prefab.mHerringObject = map.AddChild(map.Tile(0, 1), "Herring", true);
		csEvent_4_5_item_knife knife = map.AddEvent<csEvent_4_5_item_knife>(2, 1);
		knife.mTileController = prefab;
		prefab.mKnifeObject = map.AddChild(map.Tile(2, 1), "Knife", true);
		map.AddEvent<csEvent_4_5_line>(1, 0).mTileController = prefab;
		csEvent_4_5_message_1 message = map.AddEvent<csEvent_4_5_message_1>(0, 2);
		message.mFirstMessage = "text_4_5_1";
		message.mResultMessage = "text_4_5_2";
		prefab.mLockDoorTile = map.AddDoor(2, 2, "TileMap_4_6_generated", 0, 0, "DOWN");
		MapHost next = new MapHost("TileMap_4_6_generated", 2, 2);
		next.AddController<csEventTileMapBase>();
		next.Register();
		csTileMap_4_5_Controller c = Begin<csTileMap_4_5_Controller>(map, 1, 1);
		// The door starts locked; the knife used on the line at (1,0) unlocks it and is spent.
		Assert.Equal("LOCK", c.mLockDoorTile.mEventState);

		Act("LEFT");
		Assert.Equal("text_4_5_20", Close());
		mHost.PickChoice(0);
		Act("RIGHT");
		Assert.Equal("text_4_5_19", Close());
		mHost.PickChoice(0);
		Assert.Equal("1", Info.ItemCount("item_4_5_herring"));
		Assert.False(c.mHerringObject.activeSelf);
		// Both objects are hidden once taken, and the herring count is 1.
		Assert.False(c.mKnifeObject.activeSelf);

		mHost.Player.InputDirection("UP");
		mHost.Player.InputUseItem("item_4_5_sashimi_Knife");
		Assert.Equal("UNLOCK", c.mLockDoorTile.mEventState);
		Assert.Equal("0", Info.ItemCount("item_4_5_sashimi_Knife"));

		mHost.Player.InputDirection("DOWN");
		mHost.Player.InputRelease();
		Run(0.6f);
		// From (1,2), LEFT is the message at (0,2) and RIGHT is the unlocked door at (2,2), which
		// leads to 4_6.
		AnswerNothing("LEFT");
		Act("RIGHT");
		Run(0.1f);
		Assert.Equal("TileMap_4_6_generated", mHost.mPlayController.mCurrentMapString);
	}

	[Fact]
	public void GlassPanelOf48BreaksUnderThePlayerAndShowsAtOnce()
	{
		MapHost map = new MapHost("TileMap_4_8_generated", 3, 3);
		csTileMap_4_8_Controller prefab = map.AddController<csTileMap_4_8_Controller>();
		prefab.mBrokenGlassObject = map.AddChild(map.mRoot, "Glass", false);
		prefab.mBrokenWaterTile = map.AddChild(map.mRoot, "Water", false);
		prefab.mChildAnimator = map.AddAnimator(map.mRoot, "Child");
		prefab.mBloodText = map.AddChild(map.mRoot, "Blood", false);
		prefab.mCrabObjects = map.AddChild(map.mRoot, "Crabs", false);
		csEventPassTile panel = map.Tile(2, 1).AddComponent<csEventPassTile>();
		panel.mTileController = prefab;
		panel.mTileMessage = "BROKENGLASS";
		csTileMap_4_8_Controller c = Begin<csTileMap_4_8_Controller>(map, 1, 1);
		Info.SetItemDiable("item_4_10_ice_pick");

		mHost.Player.InputDirection("RIGHT");
		mHost.Player.InputRelease();
		// A single 0.6 s step onto the BROKENGLASS tile at (2,1) breaks the glass; the broken
		// glass shows with no further run.
		Run(0.6f);
		Assert.Equal("Y", Info.GetStringData("Event_4_8_Glass_Is_Broken"));
		Assert.True(c.mBrokenGlassObject.activeSelf);
	}

	[Fact]
	public void DeathHallRestartsAFullSizePlayerThenTheCrabHallIsClearedBehindTheBlackCover()
	{
		MapHost map = new MapHost("TileMap_4_11_generated", 3, 3);
		csTileMap_4_11_Controller prefab = map.AddController<csTileMap_4_11_Controller>();
		prefab.mCrabObject = map.AddChild(map.mRoot, "Crabs", true);
		map.Block(1, 2);
		prefab.mTileContainer.Add(map.Info(1, 2));
		map.AddEvent<csEvent_4_11_crabhall>(2, 1).mTileController = prefab;
		map.AddEvent<csEvent_4_11_deathHall>(0, 1);
		Begin<csTileMap_4_11_Controller>(map, 1, 1);

		AnswerNothing("LEFT");
		// Answering the death hall with choice 1 leaves the player free.
		Assert.True(mHost.Player.mIsEnable);
		Act("LEFT");
		Close();
		mHost.PickChoice(0);
		Run(1f);
		// One second after choice 0 the player has shrunk below 0.1 in x; after another 0.6 s it
		// is back at (1,1) at full scale.
		Assert.True(mHost.Player.transform.localScale.x < 0.1f);
		Run(0.6f);
		Assert.Equal(new Vector2(1, 1), mHost.Player.mCurrentIndex);
		Assert.Equal(Vector3.one, mHost.Player.transform.localScale);

		csTileMap_4_11_Controller c = mHost.mPlayController.mMapContainer.GetComponent<csTileMap_4_11_Controller>();
		Assert.True(c.mCrabObject.activeSelf);

		Use("RIGHT", "item_4_9_red_crab");
		Assert.Equal("Y", Info.GetStringData("Event_4_11_Crab_Crear"));
		// Using the red crab sets the flag at once, but the crabs stay shown until the black
		// cover's time has passed.
		Assert.True(c.mCrabObject.activeSelf);
		Run(SceneMainHost.CoverTime + 0.1f);
		Assert.False(c.mCrabObject.activeSelf);
		// Once the crabs are gone, the blocked tile (1,2) is open to movement again, and the cover
		// has received "disable".
		Assert.True(c.mTileContainer[0].mEnableMove);
		Assert.Contains("disable", mHost.mBlackCover.mAnimator.Triggers);
	}
}
