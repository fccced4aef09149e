/*
 * Drives the floor 5 and 6 maps from the player's input through to saved state. Each test builds
 * its maps with MapHost and registers them, then calls Play, which writes the saved entry and
 * builds the scene. Walk, Act and Answer stand in for the player's input, and Run advances game
 * time between checks. Assertions read the player, the game info store, popups, audio and named
 * map objects. Restart reuses the prefs file, so anything the first run saved is checked again on
 * a freshly built scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Floors 5 and 6: the breath timer, the eye's speed rule, the respirator, the tail key and the hand,
/// the shark, the frames, the crabs and the heart; the flower puzzle, the eggs, the rocks and the lamp
/// rule of the dark rooms — each from the player's input through the real classes.
/// </summary>
public class Floor5And6Tests : HostTest
{
	/// <summary>
	/// The running scene, replaced by Play and Restart. Every helper and property below reads it,
	/// so none of them may be used before Play. For the same reason, tests add items to Info only
	/// after Play.
	/// </summary>
	SceneMainHost mHost;

	// The game goes on from a saved entry on _map (x, y) facing _dir.
	void Play(string _map, int _x, int _y, string _dir)
	{
		csPlayerSecure secure = csPlayerSecure.GetInstance();
		secure.SetString("UserCurrentMapName", _map);
		secure.SetString("UserCurrentMapPosX", _x.ToString());
		secure.SetString("UserCurrentMapPosY", _y.ToString());
		secure.SetString("UserCurrentMapDirection", _dir);
		// Built only after the four save keys are written, so the scene starts at the given tile
		// and facing.
		mHost = SceneMainHost.Build();
	}

	// Restart: a new process on the same save, the maps registered again by _build.
	void Restart(System.Action _build)
	{
		// After the reset, PlayerPrefs is pointed back at mPrefsPath so the rebuilt scene reads
		// the file the earlier run wrote.
		Host.Reset();
		PlayerPrefs.FilePath = mPrefsPath;
		// The maps are registered again before the scene is built, because the reset leaves the
		// new process without them.
		_build();
		mHost = SceneMainHost.Build();
		// Unlike Play, Restart advances 0.1 s itself, so callers can assert on the restored room
		// at once.
		Run(0.1f);
	}

	csCharacterController Player { get { return mHost.Player; } }
	csGameInfoController Info { get { return mHost.mInfoController; } }
	Vector2 Index { get { return Player.mCurrentIndex; } }
	/// <summary>
	/// Death is read as the "Default" trigger having been set on the player's animator.
	/// </summary>
	bool Died { get { return Player.mPlayerAnimator.Triggers.Contains("Default"); } }

	/// <summary>
	/// Walk gives a step 0.6 s to finish. Act passes no time, so its effect is asserted at once or
	/// after an explicit Run.
	/// </summary>
	void Walk(string _dir) { Player.InputDirection(_dir); Player.InputRelease(); Run(0.6f); }
	void Act(string _dir) { Player.InputDirection(_dir); Player.InputAction(); }
	void Close() { mHost.mMessagePopup.MessageButtonAction(); }
	// Message, then the choice popup: _pick.
	void Answer(int _pick) { Close(); mHost.PickChoice(_pick); }
	bool MessageOpen { get { return mHost.mMessagePopup.gameObject.activeSelf; } }

	// An object of the loaded map by name.
	GameObject Find(string _name)
	{
		return Find(mHost.mPlayController.mMapContainer.transform, _name);
	}

	/// <summary>
	/// Depth-first search in child order, where a child is matched before its own descendants.
	/// Returns null when no object has the name, and Shown then throws on that null.
	/// </summary>
	static GameObject Find(Transform _parent, string _name)
	{
		for (int i = 0; i < _parent.childCount; i++)
		{
			Transform child = _parent.GetChild(i);
			GameObject found = child.name == _name ? child.gameObject : Find(child, _name);
			if (found != null)
				return found;
		}
		return null;
	}

	bool Shown(string _name) { return Find(_name).activeSelf; }

	// ---- floor 5 ----

	// 5_3 with the O2 supply (1, 0) and a door (3, 1) to the anemone room 5_7.
	static void BuildBreathMaps()
	{
		// The supply at (1, 0) is directly above the play start (1, 1), so Act("UP") from there
		// uses it.
		MapHost room = new MapHost("TileMap_5_3_generated", 4, 3);
		csTIleMap_5_3_Controller c = room.AddController<csTIleMap_5_3_Controller>();
		c.mSpitKey = room.AddAnimator(room.mRoot, "SpitKey");
		c.mBloodEffect = room.AddChild(room.mRoot, "Blood", false);
		c.mBloodSea = room.AddChild(room.mRoot, "BloodSea", false);
		c.mTile_11_14_event = room.Tile(0, 2).AddComponent<csItemHaveEvent>();
		room.AddEvent<csEvent_ReBreath>(1, 0);
		room.AddDoor(3, 1, "TileMap_5_7_generated", 1, 1, "UP");
		room.Register();

		// The anemone event at (1, 0) sits above the door's arrival tile (1, 1) facing UP, which
		// is what TakeArms relies on.
		MapHost anemone = new MapHost("TileMap_5_7_generated", 3, 3);
		anemone.AddController<csEventTileMapBase>();
		csEvent_5_7_anemone a = anemone.AddEvent<csEvent_5_7_anemone>(1, 0);
		a.mStandObject = anemone.AddChild(anemone.Tile(1, 0), "Stand", true);
		a.mBloodObject = anemone.AddChild(anemone.Tile(1, 0), "Blood", false);
		anemone.Register();
	}

	// Supply, 3 s, then through the door: the count left is saved on the way out.
	int BreatheAndLeave()
	{
		BuildBreathMaps();
		Play("TileMap_5_3_generated", 1, 1, "UP");
		Run(0.1f);
		Act("UP");
		// The supply both shows 30 on the timer label and saves 30 under TileMap_5_TimeCount.
		Assert.Equal("30", mHost.mTimerUI.mTimerLabel.text);
		Assert.Equal("30", Info.GetStringData("TileMap_5_TimeCount"));
		// Time from the supply to the check: Run 3 s + Walk 0.6 s + Run 0.1 s = 3.7 s. From 30
		// that leaves about 26, and the range 25..27 allows for rounding either way.
		Run(3f);
		// The step goes from (1, 1) to (2, 1), so the next Act("RIGHT") faces the door at (3, 1).
		Walk("RIGHT");
		Act("RIGHT");
		Run(0.1f);
		Assert.Equal("TileMap_5_7_generated", mHost.mPlayController.mCurrentMapString);
		int count = mHost.mTimerUI.GetCurrentCount();
		Assert.InRange(count, 25, 27);
		Assert.Equal(count.ToString(), Info.GetStringData("TileMap_5_TimeCount"));
		return count;
	}

	void TakeArms()
	{
		// From (1, 1) facing UP this reaches the anemone. Each of the two Answer(0) calls closes a
		// message and takes the first choice.
		Act("UP");
		Answer(0);
		Answer(0);
	}

	[Fact]
	public void BreathRunsAcrossMapsResumesOnThePickupAndKillsAtZero()
	{
		int count = BreatheAndLeave();
		// Still counting with no one left to hear it; the pickup takes it on, not reset.
		Assert.True(mHost.mTimerUI.IsCounting());
		TakeArms();
		Assert.Equal("1", Info.ItemCount("item_5_5_doll_arms"));
		Assert.Equal(count, mHost.mTimerUI.GetCurrentCount());
		// With a count of 26, this runs 24.5 s without death; the next 2.2 s brings the total to
		// 26.7 s past the pickup, beyond zero.
		Run(count - 1.5f);
		Assert.False(Died);
		Run(2.2f);
		Assert.True(Died);
		// At death the timer is hidden, the player is back on (1, 1) and enabled again, and the
		// arms are still held.
		Assert.False(mHost.mTimerUI.gameObject.activeSelf);
		Assert.Equal(new Vector2(1, 1), Index);
		Assert.True(Player.mIsEnable);
		Assert.Equal("1", Info.ItemCount("item_5_5_doll_arms"));
	}

	[Fact]
	public void TimerResumedAfterARestartStartsFromTheSavedCount()
	{
		int count = BreatheAndLeave();
		Restart(BuildBreathMaps);
		// After the restart the saved count is not running; only the pickup starts it again.
		Assert.False(mHost.mTimerUI.IsCounting());
		TakeArms();
		Assert.True(mHost.mTimerUI.IsCounting());
		// The label restarts from the count saved on leaving 5_3, not from 30.
		Assert.Equal(count.ToString(), mHost.mTimerUI.mTimerLabel.text);
	}

	// 5_1: the eye watching (speed rule), the doll table (2, 1), the emergency box (3, 4), a door to
	// the stairs 5_11 (1, 4); the player enters at (2, 4).
	static void BuildMap5_1()
	{
		MapHost map = new MapHost("TileMap_5_1_generated", 6, 5);
		// The 5_1 controller's objects start hidden. mB5DoorTile is the event on tile (0, 0).
		csTileMap_5_1_Controller c = map.AddController<csTileMap_5_1_Controller>();
		c.mOpenBox = map.AddChild(map.mRoot, "OpenBox", false);
		c.mEmptyBox = map.AddChild(map.mRoot, "EmptyBox", false);
		c.mStandDollObject = map.AddChild(map.mRoot, "StandDoll", false);
		c.mNotKeyDollObject = map.AddChild(map.mRoot, "NotKeyDoll", false);
		c.mB5DoorTile = map.Tile(0, 0).AddComponent<csItemHaveEvent>();
		c.mB5_Enter_Door = map.AddChild(map.mRoot, "B5Door", false);

		csEvent_Map_5_1_CharMoveSpeed speed = map.AddChild(map.mRoot, "Speed", true).AddComponent<csEvent_Map_5_1_CharMoveSpeed>();
		speed.mTileController = c;
		speed.mMonsterEye = map.AddChild(map.mRoot, "Eye", true);

		csEvent_5_1_table table = map.AddEvent<csEvent_5_1_table>(2, 1);
		table.mStandDollObejct = c.mStandDollObject;
		table.mBrokenDollObject = map.AddChild(map.mRoot, "BrokenDoll", false);
		table.mNotKeyDollObject = c.mNotKeyDollObject;

		csEvent_5_1_respirator box = map.AddEvent<csEvent_5_1_respirator>(3, 4);
		box.mOpenBox = c.mOpenBox;
		box.mEmptyBox = c.mEmptyBox;
		// The box's death handler is the same speed-rule object that watches the player.
		box.mCharDie = speed;

		// The door at (1, 4) is left of the entry (2, 4) and leads to (0, 0) on the 5_11 stairs.
		map.AddDoor(1, 4, "TileMap_5_11_generated", 0, 0, "DOWN");
		map.Register();

		MapHost stairs = new MapHost("TileMap_5_11_generated", 2, 2);
		stairs.AddController<csTileMap_5_11_Controller>();
		stairs.Register();
	}

	[Fact]
	public void EyeKillsARunOfTwoTilesButNotTwoStepsUp()
	{
		BuildMap5_1();
		Play("TileMap_5_1_generated", 2, 4, "UP");
		Run(0.1f);
		// Two single steps from (2, 4) end on (2, 2), below the table. The extra second shows that
		// these steps alone draw no kill.
		Walk("UP");
		Walk("UP");
		Run(1f);
		Assert.Equal(new Vector2(2, 2), Index);
		Assert.False(Died);
		// The table: "nothing" at the check opens nothing.
		Act("UP");
		// Choice 1 is the "nothing" answer, so no further message is left open.
		Answer(1);
		Assert.False(MessageOpen);

		// A key held for three tiles is seen two tiles from the last idle spot, and the eye kills once.
		mHost.HoldDirection("RIGHT", 3, () => Run(0.05f));
		Run(1f);
		Assert.Contains("sound_5_83_dragon_scream", AudioController.Played);
		Assert.False(mHost.mKeyPad.activeSelf);
		Run(6f);
		Assert.True(Died);
		// Only one sting is heard for the kill, and the player is put back on the entry tile (2,
		// 4).
		Assert.Single(AudioController.Played, _id => _id == "sound_1_06_sting");
		Assert.Equal(new Vector2(2, 4), Index);
	}

	[Fact]
	public void RespiratorIsTakenFromTheOpenedBoxKeptAndUsedUpOnTheStairs()
	{
		BuildMap5_1();
		// The player faces RIGHT toward the box at (3, 4). The key is added after Play because
		// Info needs the built scene.
		Play("TileMap_5_1_generated", 2, 4, "RIGHT");
		Info.AddItemCount("item_5_4_emergency_box_key", "1");
		Run(0.1f);
		Player.InputUseItem("item_5_4_emergency_box_key");
		Assert.True(Shown("OpenBox"));
		// Choice 0 takes the respirator, and using the box key leaves its count at 0.
		Answer(0);
		Assert.Equal("1", Info.ItemCount("item_5_1_respirator"));
		Assert.Equal("0", Info.ItemCount("item_5_4_emergency_box_key"));

		Restart(BuildMap5_1);
		// After the restart the box is shown as emptied, not open. Act("LEFT") from (2, 4) uses
		// the stairs door, and arriving there uses up the respirator.
		Assert.True(Shown("EmptyBox"));
		Assert.False(Shown("OpenBox"));
		Act("LEFT");
		Run(0.1f);
		Assert.Equal("TileMap_5_11_generated", mHost.mPlayController.mCurrentMapString);
		Assert.Equal("0", Info.ItemCount("item_5_1_respirator"));
	}

	[Fact]
	public void DollOnTheTableBreaksOnceTheFivePoisonsAreUsed()
	{
		BuildMap5_1();
		csPlayerSecure secure = csPlayerSecure.GetInstance();
		// All five Used_Poison flags (maps 6 to 10), the all-doll flag and B5_Enter are seeded
		// before the scene is built.
		foreach (string map in new string[] { "6", "7", "8", "9", "10" })
			secure.SetString("Used_Poison_5_" + map, "Y");
		secure.SetString("Used_Item_AllDoll", "Y");
		secure.SetString("B5_Enter", "Y");
		Play("TileMap_5_1_generated", 2, 2, "UP");
		Run(0.1f);
		// Loading with these flags shows the B5 door, unlocks tile (0, 0) and marks LastAniEnd.
		Assert.True(Shown("B5Door"));
		Assert.Equal("UNLOCK", Find("tile_0_0").GetComponent<csItemHaveEvent>().mEventState);
		Assert.Equal("Y", Info.GetStringData("LastAniEnd"));
		Assert.True(Shown("StandDoll"));
		Act("UP");
		// Waits out three centre messages plus 2.5 s, after which the doll on the table is shown
		// broken.
		Run(3 * SceneMainHost.CenterMessageTime + 2.5f);
		Assert.True(Shown("BrokenDoll"));
		Answer(0);
		Assert.Equal("1", Info.ItemCount("item_5_1_B5_key"));
	}

	[Fact]
	public void TailKeyTakenAtItsCellLetsTheHandDragThePlayerToDeath()
	{
		MapHost map = new MapHost("TileMap_5_2_generated", 4, 16);
		csTileMap_5_2_Controller c = map.AddController<csTileMap_5_2_Controller>();
		// The hand is a hidden child of the key's tile (2, 13); the hammer's tile info is (3, 3).
		c.mHandObject = map.AddChild(map.Tile(2, 13), "Hand", false);
		c.mHammerObject = map.AddChild(map.mRoot, "Hammer", true);
		c.mHammerTile = map.Info(3, 3);
		csEvent_5_2_tailKey key = map.AddEvent<csEvent_5_2_tailKey>(2, 13);
		key.mTileController = c;
		key.mHandMonObject = c.mHandObject;
		map.Register();
		// With GETHammer_5_2 saved, the hammer is hidden and its tile can be walked on.
		csPlayerSecure.GetInstance().SetString("GETHammer_5_2", "Y");
		Play("TileMap_5_2_generated", 2, 14, "UP");
		Run(0.1f);
		// The hammer taken before stays taken, its tile free.
		Assert.False(Shown("Hammer"));
		Assert.True(Find("tile_3_3").GetComponent<csTileInfo>().mEnableMove);

		Act("UP");
		// The first Act is declined with choice 1. The second Act takes the key through two
		// Answer(0) calls.
		Answer(1);
		Assert.False(MessageOpen);
		Act("UP");
		Answer(0);
		Answer(0);
		Assert.Equal("1", Info.ItemCount("item_5_2_key_body"));
		Assert.Equal("Y", Info.GetStringData("Get_Item_TailKey_5_2"));
		Run(1.1f);
		// Read from the loaded map container, the controller the scene runs.
		csTileMap_5_2_Controller live = mHost.mPlayController.mMapContainer.GetComponent<csTileMap_5_2_Controller>();
		Assert.True(live.mIsPlayerDeadMode);
		Assert.True(live.mHandObject.activeSelf);
		// 1.1 s after the key is taken, dead mode is on, the hand is shown and the player can no
		// longer move.
		Assert.False(Player.mIsEnable);
		Run(0.3f);
		// The hand drags the player up off row 14 before the death puts them back on it and clears
		// dead mode.
		Assert.True(Player.transform.position.y > MapHost.TilePosition(2, 14).y);
		Run(1.5f);
		Assert.True(Died);
		Assert.Equal(MapHost.TilePosition(2, 14).y, Player.transform.position.y);
		Assert.False(mHost.mPlayController.mMapContainer.GetComponent<csTileMap_5_2_Controller>().mIsPlayerDeadMode);
	}

	[Fact]
	public void SharkPatrolKillsThePlayerInItsWay()
	{
		MapHost map = new MapHost("TileMap_5_5_generated", 5, 3);
		csTileMap_5_5_Controller c = map.AddController<csTileMap_5_5_Controller>();
		GameObject shark = map.AddChild(map.mRoot, "Shark", true);
		map.AddAnimator(shark, "Sprite");
		// The shark starts on (0, 1) and patrols the player's row toward (4, 1), passing the
		// player on (2, 1).
		shark.transform.position = MapHost.TilePosition(0, 1);
		csEvent_5_5_sharkMove move = shark.AddComponent<csEvent_5_5_sharkMove>();
		move.mSpeed = 2f;
		move.mTileController = c;
		move.mTargetPosList = new List<Vector2> { MapHost.TilePosition(0, 1), MapHost.TilePosition(4, 1) };
		move.Direction = new List<string> { "left", "right" };
		map.Register();
		Play("TileMap_5_5_generated", 2, 1, "UP");
		Run(0.5f);
		// By 0.5 s the shark's sound is playing but the player is alive; by 1.5 s the shark has
		// reached the player.
		Assert.True(AudioController.IsPlaying("sound_5_98_shark"));
		Assert.False(Died);
		Run(1f);
		Assert.True(Died);
	}

	// 5_6: the frame cycles over the tiles (1..4, 0); the player at (2, 1) faces (2, 0).
	static void BuildMap5_6()
	{
		MapHost map = new MapHost("TileMap_5_6_generated", 5, 2);
		csTileMap_5_6_Controller c = map.AddController<csTileMap_5_6_Controller>();
		GameObject frame = map.AddChild(map.mRoot, "Frame", true);
		map.AddAnimator(frame, "Sprite");
		csEvent_5_frameMove move = frame.AddComponent<csEvent_5_frameMove>();
		move.mTileController = c;
		c.mHeadDollObject = map.AddChild(map.mRoot, "HeadDoll", true);
		// Each frame tile (x, 0) gets its own check with its own blood and fish objects. After the
		// loop, c.mFrameCheck is the check at x = 4, whose fish objects the restart asserts on.
		for (int x = 1; x <= 4; x++)
		{
			move.mTargetObjectList.Add(map.Tile(x, 0));
			csEvent_5_FrameCheck check = map.AddEvent<csEvent_5_FrameCheck>(x, 0);
			check.mFrameObject = frame;
			check.mFrameMove = move;
			check.mBloodEffect = map.AddChild(map.mRoot, "Blood" + x, false);
			check.mStandFishObject = map.AddChild(map.mRoot, "StandFish" + x, true);
			check.mDeadFishObject = map.AddChild(map.mRoot, "DeadFish" + x, false);
			c.mFrameCheck = check;
		}
		map.Register();
	}

	[Fact]
	public void PoisonHitsTheMovingFrameOnlyWhereItStandsAndTheFishStaysDead()
	{
		BuildMap5_6();
		Play("TileMap_5_6_generated", 2, 1, "UP");
		Info.AddItemCount("item_5_1_poison_knife", "1");
		// After 1.5 s the frame is on (1, 0), but the player faces (2, 0), so the first knife use
		// records no hit.
		Run(1.5f);
		Transform frame = Find("Frame").transform;
		Assert.Equal(MapHost.TilePosition(1, 0), frame.position);
		Player.InputUseItem("item_5_1_poison_knife");
		Run(0.3f);
		Assert.Equal(string.Empty, Info.GetStringData("Dead_Map_5_6"));
		// 1.1 s later the frame stands on (2, 0), so the knife now hits. This sets both flags and
		// sends the frame back to (1, 0).
		Run(1.1f);
		Assert.Equal(MapHost.TilePosition(2, 0), frame.position);
		Player.InputUseItem("item_5_1_poison_knife");
		Run(0.3f);
		Assert.Equal("Y", Info.GetStringData("Dead_Map_5_6"));
		Assert.Equal("Y", Info.GetStringData("Used_Poison_5_6"));
		Assert.Equal(MapHost.TilePosition(1, 0), frame.position);

		// The head doll is marked as taken so the restart hides it.
		csPlayerSecure.GetInstance().SetString("Get_Item_HeadDoll_5_6", "Y");
		Restart(BuildMap5_6);
		Assert.False(Shown("HeadDoll"));
		// After the restart the frame stays on (1, 0) for 3 s, and fish 4 is kept dead.
		Run(3f);
		Assert.Equal(MapHost.TilePosition(1, 0), Find("Frame").transform.position);
		Assert.False(Shown("StandFish4"));
		Assert.True(Shown("DeadFish4"));
	}

	static void BuildMap5_9()
	{
		MapHost map = new MapHost("TileMap_5_9_generated", 5, 3);
		csTileMap_5_9_Controller c = map.AddController<csTileMap_5_9_Controller>();
		// The legs doll's object is shared by the event and the controller. The frame monster's
		// event is registered as map 9.
		csEvent_5_9_legsDoll doll = map.AddEvent<csEvent_5_9_legsDoll>(3, 2);
		doll.mLegsDoll = c.mLegsDollObject = map.AddChild(map.Tile(3, 2), "Legs", true);
		c.mFrameEvent = map.AddEvent<csEvent_5_6_frame>(1, 2);
		c.mFrameEvent.mMapIndex = 9;
		c.mFrameEvent.mBloodEffect = map.AddChild(map.mRoot, "Blood", false);
		c.mFrameEvent.mBloodMon = map.AddChild(map.mRoot, "BloodMon", false);
		c.mFrameEvent.mStandMon = map.AddChild(map.mRoot, "StandMon", true);
		GameObject crab = map.AddChild(map.mRoot, "Crab", true);
		map.AddAnimator(crab, "Sprite");
		crab.transform.position = MapHost.TilePosition(0, 0);
		csEvent_crabMove move = crab.AddComponent<csEvent_crabMove>();
		move.mSpeed = 2f;
		move.mTileController = c;
		// The crab patrols row 0 between (0, 0) and (4, 0) at speed 2.
		move.mTargetPosList = new List<Vector2> { MapHost.TilePosition(0, 0), MapHost.TilePosition(4, 0) };
		move.Direction = new List<string> { "left", "right" };
		map.Register();
	}

	[Fact]
	public void CrabRunsFasterOnceTheLegsDollIsTakenAndKillsOnContact()
	{
		BuildMap5_9();
		Play("TileMap_5_9_generated", 2, 2, "RIGHT");
		Info.AddItemCount("item_5_1_poison_knife", "1");
		Run(0.1f);
		// From (2, 2) facing RIGHT the player takes the legs doll at (3, 2), which raises the
		// crab's speed from 2 to 3.
		Act("RIGHT");
		Answer(0);
		Assert.Equal("Y", Info.GetStringData("DollCount"));
		csEvent_crabMove crab = mHost.mPlayController.mMapContainer.GetComponentInChildren<csEvent_crabMove>();
		Run(4f);
		Assert.Equal(3f, crab.mSpeed);
		Assert.False(Died);

		// The frame monster poisoned; both stay so after a restart.
		Player.InputDirection("LEFT");
		Player.InputUseItem("item_5_1_poison_knife");
		Run(0.3f);
		Restart(BuildMap5_9);
		Assert.False(Shown("Legs"));
		Assert.True(Shown("BloodMon"));
		Assert.False(Shown("StandMon"));

		// Two steps up bring the player from (2, 2) onto row 0, the crab's path.
		Walk("UP");
		Walk("UP");
		Run(3f);
		Assert.True(Died);
	}

	static void BuildMap5_10()
	{
		MapHost map = new MapHost("TileMap_5_10_generated", 3, 3);
		csTileMap_5_10_Controller c = map.AddController<csTileMap_5_10_Controller>();
		c.mHeartObject = map.AddChild(map.mRoot, "Heart", true);
		c.mFrameObject = map.AddChild(map.mRoot, "Frame", false);
		c.mBloodEfect = map.AddChild(map.mRoot, "Blood", false);
		// The heart event at (1, 0) is directly above the play start (1, 1).
		csEvent_5_10_heart heart = map.AddEvent<csEvent_5_10_heart>(1, 0);
		heart.mHeartObject = c.mHeartObject;
		heart.mBloodEffect = c.mBloodEfect;
		map.Register();
	}

	[Fact]
	public void HeartIsTakenThenPoisonedAndTheRoomKeepsBoth()
	{
		BuildMap5_10();
		Play("TileMap_5_10_generated", 1, 1, "UP");
		Info.AddItemCount("item_5_1_poison_knife", "1");
		Run(0.1f);
		Act("UP");
		Answer(0);
		Assert.Equal("1", Info.ItemCount("item_5_9_doll_heart"));
		Assert.Equal("Y", Info.GetStringData("DollCount"));
		// The knife is used on the heart's tile, still ahead of the player, after the heart is
		// taken.
		Player.InputUseItem("item_5_1_poison_knife");
		Run(0.4f);
		Assert.Equal("Y", Info.GetStringData("Used_Poison_5_10"));

		Restart(BuildMap5_10);
		Assert.False(Shown("Heart"));
		Assert.True(Shown("Blood"));
		// The restart restores the taken and poisoned room and leaves the player's collider on.
		Assert.True(Player.GetComponent<CircleCollider2D>().enabled);
	}

	// ---- floor 6 ----

	// 6_8: flower 0 at (0, 1), flower 1 at (1, 0), the egg at (2, 1); the player at (1, 1). The
	// right colours are red and blue.
	static void BuildMap6_8()
	{
		MapHost map = new MapHost("TileMap_6_8_generated", 3, 3);
		csTileMap_6_8_Controller c = map.AddController<csTileMap_6_8_Controller>();
		c.mCorrectColorList = new List<string> { "red", "blue" };
		c.mMonsterObject = map.AddChild(map.mRoot, "Monster", true);
		// The monster's "kill" state fires MonsterKillDone 1 s in.
		c.mMonsterObject.AddComponent<Animator>().AddEvent("kill", "MonsterKillDone", 1f);
		c.mMonsterObject.AddComponent<csEvent_6_8_monster>().mTileController = c;
		// Flower 0 is at (0, 1) and flower 1 at (1, 0). From (1, 1), LEFT reaches flower 0 and UP
		// reaches flower 1.
		int[,] at = { { 0, 1 }, { 1, 0 } };
		for (int i = 0; i < 2; i++)
		{
			csEvent_6_8_flower flower = map.AddEvent<csEvent_6_8_flower>(at[i, 0], at[i, 1]);
			flower.mIndex = i;
			flower.mTileController = c;
			flower.mFlowerObjectAnimator = map.AddAnimator(flower.gameObject, "Flower");
		}
		// The egg's object starts hidden; only a solved puzzle shows it.
		c.mEggTile = map.AddEvent<csEvent_6_8_egg>(2, 1);
		c.mEggTile.mTileController = c;
		c.mEggTile.mEggObject = map.AddChild(map.Tile(2, 1), "Egg", false);
		map.Register();
	}

	string Corrected { get { return Info.GetStringData("Event_6_8_Corrected"); } }

	[Fact]
	public void FlowersSetRightSolveThePuzzleOnlyWithTheirLastColour()
	{
		BuildMap6_8();
		Play("TileMap_6_8_generated", 1, 1, "UP");
		Run(0.1f);
		Assert.False(Shown("Egg"));
		Act("LEFT");
		Act("UP");
		// red, red: the second is wrong.
		Assert.Equal(string.Empty, Corrected);
		Act("LEFT");
		Act("UP");
		// blue, blue: the second is right now, the first no longer.
		Assert.Equal(string.Empty, Corrected);
		// Two more presses carry flower 0 past purple back to red, index 0 of mCorrectColorList,
		// while flower 1 stays on blue at index 1.
		Act("LEFT");
		Act("LEFT");
		// purple, red: both right.
		Assert.Equal("Y", Corrected);
		Assert.True(Shown("Egg"));
		// Solving also makes tile (2, 1) an event tile.
		Assert.True(Find("tile_2_1").GetComponent<csTileInfo>().mHaveEvent);
	}

	[Fact]
	public void NontrumaEggTakenWakesTheMonsterWhoseKillEndsThePlayer()
	{
		BuildMap6_8();
		// The puzzle is seeded as solved, and the player faces the egg at (2, 1).
		csPlayerSecure.GetInstance().SetString("Event_6_8_Corrected", "Y");
		Play("TileMap_6_8_generated", 1, 1, "RIGHT");
		Run(0.1f);
		Assert.False(Shown("Monster"));
		Act("RIGHT");
		Answer(0);
		Assert.Equal("1", Info.ItemCount("item_6_8_nontruma_egg"));
		Assert.False(Shown("Egg"));
		Assert.True(Shown("Monster"));
		// Taking the egg shows the monster and hides the keypad.
		Assert.False(mHost.mKeyPad.activeSelf);
		// 1.7 s passes the kill event at 1 s. The death brings the keypad back and keeps the egg.
		Run(1.7f);
		Assert.True(Died);
		Assert.True(mHost.mKeyPad.activeSelf);
		Assert.Equal("1", Info.ItemCount("item_6_8_nontruma_egg"));
		// The flowers answer no more.
		int played = AudioController.Played.Count;
		// From (1, 1), UP faces flower 1.
		Act("UP");
		Assert.Equal(played, AudioController.Played.Count);
	}

	static void BuildMap6_10()
	{
		MapHost map = new MapHost("TileMap_6_10_generated", 3, 3);
		csTileMap_6_10_Controller c = map.AddController<csTileMap_6_10_Controller>();
		c.mMonsterObject = map.AddChild(map.mRoot, "Fish", true);
		csEvent_6_10_egg egg = map.AddEvent<csEvent_6_10_egg>(1, 0);
		egg.mTileController = c;
		egg.mEggObject = map.AddChild(map.Tile(1, 0), "Egg", true);
		map.Register();
	}

	[Fact]
	public void AncientEggTakenStartsTheKillAndStaysTaken()
	{
		BuildMap6_10();
		Play("TileMap_6_10_generated", 1, 1, "UP");
		Run(0.1f);
		Act("UP");
		// Choice 1 declines, and the egg count stays 0.
		Answer(1);
		Assert.Equal("0", Info.ItemCount("item_6_10_ancient_fish_egg"));
		Act("UP");
		Answer(0);
		Assert.True(Shown("Fish"));
		// Taking the egg shows the fish and turns the keypad off. 1.7 s later the player is dead,
		// both objects are hidden and the egg is held.
		Assert.False(Player.mPlayController.mEnableKeyPad);
		Run(1.7f);
		Assert.True(Died);
		Assert.False(Shown("Fish"));
		Assert.False(Shown("Egg"));
		Assert.Equal("1", Info.ItemCount("item_6_10_ancient_fish_egg"));
	}

	[Theory]
	[InlineData("0", true)]
	[InlineData("1", false)]
	public void DarkRoomIsShadowedWithoutAnAnglerfishLamp(string _lamps, bool _shadow)
	{
		BuildMap6_10();
		Play("TileMap_6_10_generated", 1, 1, "UP");
		// The lamp count is added after Play and before the first Run, so the shadow is decided
		// with it in place.
		Info.AddItemCount("item_6_9_anglerfish_lamp", _lamps);
		Run(0.1f);
		Assert.Equal(_shadow, mHost.mShadow.activeSelf);
	}

	[Fact]
	public void LockDoorOpensWithEitherKeyCopyAndTakesTheOneUsed()
	{
		MapHost map = new MapHost("TileMap_6_11_generated", 3, 3);
		map.AddController<csEventTileMapBase>();
		csItemHaveEvent door = map.AddDoor(1, 0, "TileMap_6_9_generated", 0, 1, "UP");
		// The door names key copy 1, yet the test uses copy 2, and only copy 2 is taken.
		door.gameObject.AddComponent<csEvent_6_LockDoor>().mItemKey = "item_6_11_unconsciousness_key_1";
		map.Register();
		Play("TileMap_6_11_generated", 1, 1, "UP");
		Run(0.1f);
		csItemHaveEvent live = mHost.mPlayController.mMapContainer.GetComponentInChildren<csItemHaveEvent>();
		// The door starts LOCK before either key is held.
		Assert.Equal("LOCK", live.mEventState);
		Info.AddItemCount("item_6_11_unconsciousness_key_1", "1");
		Info.AddItemCount("item_6_11_unconsciousness_key_2", "1");

		Player.InputDirection("UP");
		Player.InputUseItem("item_6_11_unconsciousness_key_2");
		Assert.Equal("UNLOCK", live.mEventState);
		Assert.Equal("0", Info.ItemCount("item_6_11_unconsciousness_key_2"));
		Assert.Equal("1", Info.ItemCount("item_6_11_unconsciousness_key_1"));
	}

	[Fact]
	public void FourRocksClearedBringTheMotherWhoseLightEndsTheDark()
	{
		MapHost map = new MapHost("TileMap_6_9_generated", 6, 2);
		csTileMap_6_9_Controller c = map.AddController<csTileMap_6_9_Controller>();
		c.mMotherObject = map.AddChild(map.mRoot, "Mother", false);
		c.mFishContainer = map.AddChild(map.mRoot, "Fish", true);
		GameObject[] stones = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Rock i stands on (i + 1, 0). Its stone, light and tile container share that index.
			csEvent_6_9_Rock rock = map.AddEvent<csEvent_6_9_Rock>(i + 1, 0);
			rock.mRockIndex = i;
			rock.mTileController = c;
			stones[i] = map.AddChild(map.mRoot, "Stone" + i, true);
		}
		c.mStoneObject1 = stones[0]; c.mStoneObject2 = stones[1]; c.mStoneObject3 = stones[2]; c.mStoneObject4 = stones[3];
		c.mLightObject1 = map.AddChild(map.mRoot, "Light0", false);
		c.mLightObject2 = map.AddChild(map.mRoot, "Light1", false);
		c.mLightObject3 = map.AddChild(map.mRoot, "Light2", false);
		c.mLightObject4 = map.AddChild(map.mRoot, "Light3", false);
		c.mTileContainer2.Add(map.Info(1, 0));
		c.mTileContainer3.Add(map.Info(2, 0));
		c.mTileContainer4.Add(map.Info(3, 0));
		c.mTileContainer5.Add(map.Info(4, 0));
		csEvent_6_9_mother mother = map.AddEvent<csEvent_6_9_mother>(5, 1);
		mother.mTileController = c;
		// The mother's tile (5, 1) is on the player's row, right of the last rock.
		c.mTileContainer1.Add(map.Info(5, 1));
		csEvent_6_11_message note = map.AddEvent<csEvent_6_11_message>(0, 0);
		note.mFirstMessage = "text_6_11_5";
		note.mResultMessage = "text_6_11_6";
		map.Register();
		Play("TileMap_6_9_generated", 0, 1, "UP");
		// The puzzle lives once the nontruma egg is taken.
		Info.SetItemDiable("item_6_8_nontruma_egg");
		Run(0.1f);
		Assert.True(mHost.mShadow.activeSelf);

		// The note: "nothing" shows no result.
		Act("UP");
		Answer(1);
		Run(0.1f);
		Assert.False(mHost.mCenterMessage.gameObject.activeSelf);

		// From (1, 1) the first rock is above the player. Choice 1 leaves it uncleared even after
		// 1.5 s.
		Walk("RIGHT");
		Act("UP");
		Answer(1);
		Run(1.5f);
		Assert.Equal(string.Empty, Info.GetStringData("Event_6_9_Rock_Clear_0"));
		for (int i = 0; i < 4; i++)
		{
			// Each further step right puts the next rock above the player. The mother stays hidden
			// until all four are cleared.
			if (i > 0)
				Walk("RIGHT");
			Assert.False(Shown("Mother"));
			Act("UP");
			Answer(0);
			Run(1.5f);
			Assert.Equal("Y", Info.GetStringData("Event_6_9_Rock_Clear_" + i));
			Assert.False(Shown("Stone" + i));
			Assert.True(Shown("Light" + i));
		}
		Assert.True(Shown("Mother"));

		// After four rocks the player stands on (4, 1), with the mother at (5, 1) to the right.
		// Her message lifts the shadow and saves the queen light.
		Act("RIGHT");
		Close();
		Assert.Equal("Y", Info.GetStringData("Event_6_9_Clear_Queen_Light"));
		Assert.False(mHost.mShadow.activeSelf);
	}
}
