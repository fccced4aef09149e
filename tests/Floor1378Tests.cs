using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Floors 1, 3, 7 and 8 played from the player's input through their maps and events; then the
/// rules they rest on. Maps hold only the tiles, events and inspector fields of the chain.
/// </summary>
public class Floor1378Tests : HostTest
{
	SceneMainHost mScene;
	List<string> mShown = new List<string>();

	csCharacterController Player
	{
		get { return mScene.Player; }
	}

	csGameInfoController Info
	{
		get { return mScene.mInfoController; }
	}

	static void Flags(params string[] _keys)
	{
		foreach(string key in _keys)
		{
			if(key != string.Empty)
				csPlayerSecure.GetInstance().SetString(key, "Y");
		}
	}

	// The saved entry: the game goes on from _map (_x, _y) when the scene starts.
	void Play(string _map, int _x, int _y, string _direction)
	{
		csPlayerSecure.GetInstance().SetString("UserCurrentMapName", _map);
		csPlayerSecure.GetInstance().SetString("UserCurrentMapPosX", _x.ToString());
		csPlayerSecure.GetInstance().SetString("UserCurrentMapPosY", _y.ToString());
		csPlayerSecure.GetInstance().SetString("UserCurrentMapDirection", _direction);
		Run(0.1f);
	}

	void Press(params string[] _directions)
	{
		foreach(string direction in _directions)
		{
			Player.InputDirection(direction);
			Player.InputRelease();
			Run(0.6f);
		}
	}

	void Act()
	{
		Player.InputAction();
		Run(0.1f);
	}

	void Use(string _item)
	{
		Player.InputUseItem(_item);
		Run(0.1f);
	}

	void Pick(int _index)
	{
		mScene.PickChoice(_index);
		Run(0.1f);
	}

	// Runs _seconds, closing every message or dialogue line as it shows and keeping its text.
	void Read(float _seconds)
	{
		for(float t = 0; t < _seconds; t += 0.1f)
		{
			Run(0.1f);
			if(mScene.mMessagePopup.gameObject.activeSelf)
			{
				mShown.Add(mScene.mMessagePopup.mMessageLabel.text);
				mScene.mMessagePopup.MessageButtonAction();
			}
			else if(mScene.mCharacterPopup.gameObject.activeSelf)
			{
				mShown.Add(mScene.mCharacterPopup.mMessageLabel.text);
				mScene.mCharacterPopup.MessageButtonAction();
			}
		}
	}

	// Takes an item offered by the message-then-choice of the faced event.
	void Take()
	{
		Act();
		Read(0.2f);
		Pick(0);
	}

	GameObject Child(MapHost _map, string _name, bool _active = true)
	{
		return _map.AddChild(_map.mRoot, _name, _active);
	}

	// The controller of the loaded map.
	T Map<T>() where T : Component
	{
		return mScene.mPlayController.mMapContainer.GetComponent<T>();
	}

	int Count(string _item)
	{
		return int.Parse(Info.ItemCount(_item));
	}

	// ---- floor 1 ----

	[Fact]
	public void PrologueWalksToTheDoorClosesItPlaysTheNoiseAndGivesTheKeypad()
	{
		mScene = SceneMainHost.Build();
		MapHost map = MapHost.BuildFirstMap();
		Run(0.1f);
		mScene.mKeyPad.SetActive(false);
		Run(4f);
		Assert.Equal(new Vector2(5, 6), Player.mCurrentIndex);
		Assert.Contains("close", Map<csTileMap_1_1_Controller>().mB1_EnterObject.Triggers);
		Assert.True(AudioController.IsPlaying("sound_1_01_jaildoorclose"));
		Assert.True(AudioController.IsPlaying("sound_1_02_tvnoise"));
		Assert.Equal("Y", Info.GetStringData("PROLOGUE"));
		Assert.True(mScene.mKeyPad.activeSelf);
		Press("DOWN");
		Assert.Equal(new Vector2(5, 7), Player.mCurrentIndex);
	}

	// 1_3: the vase breaks on the pass tile (2, 1); its door (4, 1) leads to 1_4 (2, 1).
	static void BuildVaseHall()
	{
		MapHost map = new MapHost("TileMap_1_3_generated", 5, 3);
		csTileMap_1_3_Controller hall = map.AddController<csTileMap_1_3_Controller>();
		hall.mBrokenVaseObject = map.AddChild(map.mRoot, "BrokenVase", false);
		hall.mOriginalVaseObject = map.AddChild(map.mRoot, "Vase", true);
		hall.mTile_4_1_Event = map.AddEvent<csEventInfoMessage>(0, 0);
		hall.mTile_4_3_Event = map.AddEvent<csEventInfoMessage>(1, 0);
		csEventPassTile pass = map.Tile(2, 1).AddComponent<csEventPassTile>();
		pass.mTileController = hall;
		pass.mTileMessage = "BROKENVASE";
		map.AddDoor(4, 1, "TileMap_1_4_generated", 2, 1, "UP");
		map.Register();
	}

	// 1_4: the library key (2, 0); its door (0, 1) leads to 1_1 (8, 5).
	static void BuildLibrary()
	{
		MapHost map = new MapHost("TileMap_1_4_generated", 4, 3);
		csTileMap_1_4_Controller library = map.AddController<csTileMap_1_4_Controller>();
		library.mCrashDoorObj = map.AddChild(map.mRoot, "CrashDoor", false);
		library.mBrokenMirrorObj = map.AddChild(map.mRoot, "Mirror", false);
		library.mLibraryKeyObject = map.AddChild(map.mRoot, "LibraryKey", false);
		library.mTile_7_15_info = map.Info(3, 2);
		map.AddEvent<csEvent_1_4_librarykey>(2, 0).mLibraryKeyObject = library.mLibraryKeyObject;
		map.AddDoor(0, 1, "TileMap_1_1_generated", 8, 5, "RIGHT");
		map.Register();
	}

	[Fact]
	public void LibraryKeyAfterTheBrokenVaseIsTradedAtTheCabinetAndTheCafeDoorOpensWith305()
	{
		Flags("PROLOGUE", "STAGE_ONE_COMPLETION_DOOR_LOCK");
		mScene = SceneMainHost.Build();
		MapHost first = MapHost.BuildFirstMap();
		first.AddEvent<csEvent_1_1_cabinet>(9, 5);
		BuildVaseHall();
		BuildLibrary();
		Play("TileMap_1_3_generated", 1, 1, "RIGHT");

		Press("RIGHT", "RIGHT");
		Assert.Equal("Y", Info.GetStringData("BROKENVASE"));
		Assert.True(AudioController.IsPlaying("sound_7_10_broken_vase"));
		Press("RIGHT");
		Act();
		Assert.Equal("TileMap_1_4_generated", mScene.mPlayController.mCurrentMapString);
		Assert.True(Map<csTileMap_1_4_Controller>().mLibraryKeyObject.activeSelf);

		Take();
		Assert.Equal(1, Count("item_1_4_library_key"));
		Assert.False(Map<csTileMap_1_4_Controller>().mLibraryKeyObject.activeSelf);
		Press("LEFT", "LEFT");
		Act();
		Assert.Equal("TileMap_1_1_generated", mScene.mPlayController.mCurrentMapString);

		// The key on the cabinet (9, 5): the cafe password key, and nothing of the 1-6 desk.
		Use("item_1_4_library_key");
		Assert.Equal("text_1_1_39", mScene.mMessagePopup.mMessageLabel.text);
		Read(0.2f);
		Pick(0);
		Assert.Equal(0, Count("item_1_4_library_key"));
		Assert.Equal(1, Count("item_1_1_cafe_password_key"));
		Assert.Equal(string.Empty, Info.GetStringData("USEDITEMPENGUINCOOKIE"));
		Assert.Equal(0, Count("ItemKey"));

		// To (1, 2) under the cafe door: a wrong code keeps the key, 305 opens the door.
		Press("LEFT", "LEFT", "LEFT", "LEFT", "LEFT", "LEFT", "LEFT", "UP", "UP", "UP", "UP");
		Assert.Equal(new Vector2(1, 2), Player.mCurrentIndex);
		Use("item_1_1_cafe_password_key");
		mScene.PressDigits("503");
		Run(0.1f);
		Assert.Equal(1, Count("item_1_1_cafe_password_key"));
		Act();
		Assert.Equal("TileMap_1_1_generated", mScene.mPlayController.mCurrentMapString);
		Use("item_1_1_cafe_password_key");
		mScene.PressDigits("305");
		Run(0.1f);
		Assert.Equal(0, Count("item_1_1_cafe_password_key"));
		Assert.Equal("Y", Info.GetStringData("LOCK_CafeDoor_UNLOCK"));
		Act();
		Assert.Equal("TileMap_1_1_store_generated", mScene.mPlayController.mCurrentMapString);
	}

	// 1_6 after the bell: toys (1..3, 0), the book (4, 0), the toy box (5, 0), the bookcase (6, 0);
	// the player walks row 1.
	static void BuildToyRoom()
	{
		MapHost map = new MapHost("TileMap_1_6_generated", 7, 3);
		csTilemap_1_6_Controller room = map.AddController<csTilemap_1_6_Controller>();
		foreach(string name in new string[] { "mHeadObject", "mDeadHeadObject", "mDeskBookObject", "mTrashKeyObject", "mUsedItemObject", "mStageTwoKeyObject", "mBrokencastleObject", "mCastleObject", "mChildObject", "mHeadbangingObject", "SetBookCase" })
		{
			typeof(csTilemap_1_6_Controller).GetField(name).SetValue(room, map.AddChild(map.mRoot, name, false));
		}
		room.mHeadBangAnimator = room.mHeadbangingObject.AddComponent<Animator>();
		room.mTile_10_5_info = map.Info(0, 2);
		for(int i = 1; i <= 3; i++)
		{
			csEvent_1_6_toys toy = map.AddEvent<csEvent_1_6_toys>(i, 0);
			toy.mIndex_ = i;
			toy.mToysObject = room.mToyObj;
			room.mToyObj.Add(map.AddChild(map.Tile(i, 0), "Toy", true));
			room.mToyInfo.Add(map.Info(i, 0));
		}
		map.AddEvent<csEvent_1_6_bookGet>(4, 0).mBookDeskObject = room.mDeskBookObject;
		map.AddEvent<csEvent_1_6_toyBox>(5, 0).mTilemapController = room;
		map.AddEvent<csEvent_1_6_bookcase>(6, 0).mTilemapController = room;
		map.AddDoor(0, 1, "TileMap_1_6_generated", 1, 1, "UP");
		map.Register();
	}

	[Fact]
	public void ToyRoomIsEndedByTheToysAndTheBookBeforeTheTimer()
	{
		Flags("PROLOGUE", "STAGE_ONE_COMPLETION_DOOR_LOCK", "STARTANI_1_6");
		mScene = SceneMainHost.Build();
		BuildToyRoom();
		Play("TileMap_1_6_generated", 1, 1, "UP");
		Assert.True(mScene.mTimerUI.gameObject.activeSelf);

		Take();
		Press("RIGHT", "UP");
		Take();
		Press("RIGHT", "UP");
		Take();
		Press("RIGHT", "UP");
		Take();
		Assert.Equal(1, Count("item_1_6_toy_3"));
		Assert.Equal(1, Count("item_1_6_childrens_book"));

		Press("RIGHT", "UP");
		Use("item_1_6_toy_1");
		Use("item_1_6_toy_2");
		Use("item_1_6_toy_3");
		Assert.Equal("Y", Info.GetStringData("USEDITEMTOYS"));
		Assert.Equal(string.Empty, Info.GetStringData("Map_1_6_SetGameEnd"));
		Press("RIGHT", "UP");
		Use("item_1_6_childrens_book");
		Assert.Equal("Y", Info.GetStringData("Map_1_6_SetGameEnd"));
		Assert.Equal("Y", Info.GetStringData("CASTLE_BROKEN"));
		Assert.True(Map<csTilemap_1_6_Controller>().SetBookCase.activeSelf);
		Assert.False(mScene.mTimerUI.gameObject.activeSelf);

		// The timer's end passes: no headbang, no death.
		Run(32f);
		Assert.True(Player.mIsEnable);
		Assert.DoesNotContain("headbanging", Map<csTilemap_1_6_Controller>().mHeadBangAnimator.Triggers);
	}

	[Fact]
	public void RedBellBrokenByTheMopEndsStageOneOnTheFirstMap()
	{
		// As the prologue's end in 1_7 leaves it: back on the first map, the keypad hidden.
		Flags("PROLOGUE", "PROLOGUECOMPLETION");
		mScene = SceneMainHost.Build();
		MapHost.BuildFirstMap();
		mScene.mKeyPad.SetActive(false);
		Run(0.1f);
		Assert.True(AudioController.IsPlaying("sound_1_08_nuke_alert_tone"));
		Assert.True(Map<csTileMap_1_1_Controller>().mBellRed.activeSelf);
		Run(2.2f);
		Assert.True(mScene.mKeyPad.activeSelf);

		Press("DOWN", "DOWN", "LEFT", "LEFT", "LEFT");
		Take();
		Press("RIGHT", "RIGHT", "RIGHT", "RIGHT");
		Assert.Equal(new Vector2(6, 7), Player.mCurrentIndex);
		Use("item_1_5_mop_stick");
		Assert.False(AudioController.IsPlaying("sound_1_08_nuke_alert_tone"));
		Assert.Equal("Y", Info.GetStringData("STAGE_ONE_COMPLETION_DOOR_LOCK"));
		mShown.Clear();

		Read(12f);
		Assert.Equal(new Vector2(6, 6), Player.mCurrentIndex);
		Assert.Equal(new[] { "text_1_1_35", "text_1_1_36" }, mShown.ToArray());
		Assert.Equal("Y", Info.GetStringData("RedBell_OK"));
		Assert.Equal(0, Count("item_1_5_mop_stick"));

		// Back in control once the last line is closed.
		Press("DOWN");
		Assert.Equal(new Vector2(6, 7), Player.mCurrentIndex);
	}

	// ---- floor 3 ----

	// 3_6: the quiz (1, 0), asked from (1, 1).
	static void BuildQuizRoom()
	{
		MapHost map = new MapHost("TileMap_3_6_generated", 3, 3);
		map.AddController<csEventTileMapBase>();
		csEvent_3_6_quiz quiz = map.AddEvent<csEvent_3_6_quiz>(1, 0);
		for(int i = 0; i < 10; i++)
		{
			quiz.mContainer.Add(i.ToString());
		}
		quiz.mCloseEyeObject = map.AddChild(map.Tile(1, 0), "CloseEye", false);
		map.Register();
	}

	// Reads the question and answers it, rightly or not.
	void Answer(bool _right)
	{
		Read(0.5f);
		int correct = int.Parse(Info.GetStringData("Correct"));
		Pick(_right ? correct : (correct + 1) % 3);
	}

	[Fact]
	public void QuizAnsweredWrongKillsThenANewRoundAnsweredRightGivesTheScrewdriver()
	{
		mScene = SceneMainHost.Build();
		BuildQuizRoom();
		Play("TileMap_3_6_generated", 1, 1, "UP");
		Press("LEFT");
		Press("RIGHT", "UP");
		Act();
		Answer(true);
		Answer(false);
		Read(0.2f);
		Assert.Equal("text_3_6_45", mShown[mShown.Count - 1]);
		Assert.False(Player.mIsEnable);
		Run(1f);
		Assert.True(Player.mIsEnable);
		Assert.Equal(new Vector2(1, 1), Player.mCurrentIndex);
		Assert.Equal(0, Count("item_3_6_screwdriver"));

		// The retry asks its questions afresh and can be won.
		Act();
		Answer(true);
		Answer(true);
		Answer(true);
		Read(0.5f);
		Pick(0);
		Read(0.5f);
		Assert.Equal(1, Count("item_3_6_screwdriver"));
		Assert.Equal("Y", Info.GetStringData("Map_3_6_Quiz"));
		Assert.True(mScene.mPlayController.mMapContainer.GetComponentInChildren<csEvent_3_6_quiz>().mCloseEyeObject.activeSelf);
		Assert.True(Player.mIsEnable);
	}

	// 3_10: the bucket (0, 0), the landing net (1, 0), the water (2, 0), the web key (3, 0).
	static void BuildPond()
	{
		MapHost map = new MapHost("TileMap_3_10_generated", 4, 2);
		map.AddController<csEventTileMapBase>();
		map.AddEvent<csEvent_3_10_Bucket>(0, 0).mBucketObject = map.AddChild(map.Tile(0, 0), "Bucket", true);
		map.AddEvent<csEvent_3_10_landingNet>(1, 0);
		map.AddEvent<csEvent_3_10_GetItem>(2, 0);
		map.AddEvent<csEvent_3_10_NextKey>(3, 0);
		map.Register();
	}

	[Fact]
	public void LoachIsCaughtWithTheLandingNetIntoTheBucket()
	{
		mScene = SceneMainHost.Build();
		BuildPond();
		Play("TileMap_3_10_generated", 0, 1, "UP");
		Take();
		Assert.Equal(1, Count("item_3_10_bucket"));
		Press("RIGHT", "UP");
		Act();
		Read(0.3f);
		Pick(0);
		Assert.Equal(1, Count("item_3_10_landing_net"));

		Press("RIGHT", "UP");
		Use("item_3_10_landing_net");
		Read(0.5f);
		Assert.Equal(new[] { "text_3_10_9", "text_3_10_10", "text_3_10_14" }, mShown.GetRange(mShown.Count - 3, 3).ToArray());
		Pick(0);
		Assert.Equal(1, Count("item_3_10_loach_bucket"));
		Assert.Equal(0, Count("item_3_10_landing_net"));
		Assert.Equal(0, Count("item_3_10_bucket"));
	}

	[Fact]
	public void WebIsBurntWithTheLighterAndTheB3KeyTaken()
	{
		// The snake of B3 is out (a flag no file of src writes yet; see the report).
		Flags("CreateSnake_3_1");
		mScene = SceneMainHost.Build();
		BuildPond();
		Play("TileMap_3_10_generated", 3, 1, "UP");
		Info.AddItemCount("item_3_7_lighter", "1");
		Act();
		Read(0.2f);
		Assert.Equal("text_3_10_1", mShown[0]);
		Assert.Equal(0, Count("item_3_10_B3_key"));

		Use("item_3_7_lighter");
		Read(0.5f);
		Assert.True(AudioController.IsPlaying("sound_3_125_burn_web"));
		Pick(0);
		Assert.Equal(1, Count("item_3_10_B3_key"));
		Assert.Equal(0, Count("item_3_7_lighter"));
		Assert.Equal("Y", Info.GetStringData("Used_Item_Lighter"));
	}

	[Fact]
	public void VerticalSnakeSlowsDownOnItsWayUpWithoutTurning()
	{
		mScene = SceneMainHost.Build();
		BuildPond();
		Play("TileMap_3_10_generated", 0, 1, "UP");
		GameObject snake = new GameObject("Snake");
		snake.transform.position = new Vector3(1.3f, 0.7f, 0f);
		csEvent_Snake_Move move = snake.AddComponent<csEvent_Snake_Move>();
		move.mMove_y = true;
		move.mTarget_Char = Player.gameObject;
		// Down to the lower point by 1.9 s, then up; at 3 s it slows down on its way up.
		Run(3.5f);
		float y = snake.transform.position.y;
		Run(0.2f);
		Assert.True(snake.transform.position.y > y);
		Assert.DoesNotContain("Default", Player.mPlayerAnimator.Triggers);
	}

	// ---- floors 7 and 8 ----

	// 7_2 or 7_3 with a door (1, 0) to 7_4 (7, 10); 7_4 with the ending boss scene.
	static void BuildBossFloor(string _hall)
	{
		MapHost hall = new MapHost("TileMap_" + _hall + "_generated", 3, 3);
		if(_hall == "7_2")
			hall.AddController<csTileMap_7_2_Controller>();
		else
			hall.AddController<csTileMap_7_3_Controller>();
		hall.AddDoor(1, 0, "TileMap_7_4_generated", 7, 10, "UP");
		hall.Register();

		MapHost map = new MapHost("TileMap_7_4_generated", 10, 12);
		csTileMap_7_4_Controller boss = map.AddController<csTileMap_7_4_Controller>();
		foreach(string name in new string[] { "mMotherSkullObject", "mChildFist", "mChildSecond", "mChildThird", "mChildThird_half", "mChildFourth", "mMonsterPicture", "mMonsterObject" })
		{
			typeof(csTileMap_7_4_Controller).GetField(name).SetValue(boss, map.AddChild(map.mRoot, name, name == "mChildFist"));
		}
		boss.mMonsterObject.AddComponent<Animator>();
		map.Register();
		MapHost.RegisterBoss("MonsterBoss_Base");
	}

	[Theory]
	[InlineData("7_2")]
	[InlineData("7_3")]
	public void EndingBossSceneRunsItsTalkThenTheTimerKillsAndTheBossComes(string _hall)
	{
		mScene = SceneMainHost.Build();
		BuildBossFloor(_hall);
		Play("TileMap_" + _hall + "_generated", 1, 1, "UP");
		Assert.True(AudioController.IsPlaying("sound_6_34_tollbell"));
		Assert.True(AudioController.IsPlaying("BGM_floor_B6_Kevin_MacLeod_Deep_Horrors"));
		Act();
		Assert.Equal("TileMap_7_4_generated", mScene.mPlayController.mCurrentMapString);

		for(int i = 0; i < 300 && !mScene.mTimerUI.gameObject.activeSelf; i++)
		{
			Read(0.1f);
		}
		csTileMap_7_4_Controller boss = Map<csTileMap_7_4_Controller>();
		Assert.Equal(new Vector2(7, 7), Player.mCurrentIndex);
		Assert.Equal(new[] { "text_7_4_1", "text_7_4_32" }, new[] { mShown[0], mShown[mShown.Count - 1] });
		Assert.Single(mShown.FindAll(t => t == "text_7_4_32"));
		Assert.True(mScene.mKeyPad.activeSelf && mScene.mPlayController.mEnableKeyPad);
		Run(1f);
		Assert.True(boss.mMonsterObject.activeSelf);

		Run(2.1f);
		Assert.Contains("second", boss.mMonsterObject.GetComponent<Animator>().Triggers);
		Assert.False(Player.mIsEnable);
		Run(0.6f);
		Assert.Equal(new Vector2(7, 10), Player.mCurrentIndex);
		Assert.Equal("Y", Info.GetStringData("Event_Ending_Boss_Danger_Mode"));
		boss = Map<csTileMap_7_4_Controller>();
		Assert.True(boss.mMonsterPicture.activeSelf);
		Press("UP");
		Run(1.5f);
		Assert.NotNull(boss.mMonster);
	}

	// 8_2: the wake-up animation ends by covering the screen; doctor and aunt walk in row 7.
	static void BuildHospital()
	{
		MapHost map = new MapHost("TileMap_8_2_generated", 8, 14);
		csTileMap_8_2_Controller room = map.AddController<csTileMap_8_2_Controller>();
		room.mText_1 = map.AddChild(map.mRoot, "Text1", true);
		room.mEndText = map.AddChild(map.mRoot, "EndText", false);
		room.mCameraTarget = map.AddChild(map.mRoot, "CameraTarget", true);
		room.mAriDoctor_Candy = map.AddChild(map.mRoot, "Candy", false);
		room.mAriDoctor_Candy.AddComponent<Animator>();
		room.mWakeUpObject = map.AddChild(map.mRoot, "WakeUp", true);
		room.mWakeUpObject.AddComponent<Animator>().AddEvent("UP", "EnableBlackCoverUnderUI", 1f);
		room.mWakeUpObject.AddComponent<csAnimationFunction>().mTileController = room;
		room.mStart_Doctor = map.Tile(5, 4);
		room.mStart_Aunt = map.Tile(7, 7);
		room.mAriStartPos = map.Tile(4, 5);
		room.mTile_7_6_info = map.Info(0, 0);
		room.mTile_7_5_info = map.Info(1, 0);
		map.Register();
		MapHost.RegisterWalker("AriDoctorBase");
		MapHost.RegisterWalker("AriAuntBase");
	}

	[Fact]
	public void BadEndingRunsItsCutSceneToTheEndAndReturnsToTheTitle()
	{
		mScene = SceneMainHost.Build();
		BuildHospital();
		Play("TileMap_8_2_generated", 4, 5, "DOWN");
		Assert.False(mScene.mKeyPad.activeSelf);
		for(int i = 0; i < 600 && !Map<csTileMap_8_2_Controller>().mEndText.activeSelf; i++)
		{
			Read(0.1f);
		}
		Assert.True(Map<csTileMap_8_2_Controller>().mEndText.activeSelf);
		Assert.Equal(new[] { "text_8_4_1", "text_8_4_30" }, new[] { mShown[0], mShown[mShown.Count - 1] });
		Assert.Single(mShown.FindAll(t => t == "text_8_4_15"));
		Assert.Equal(new Vector2(6, 12), Player.mCurrentIndex);
		Assert.False(Player.gameObject.activeSelf);
		Run(3.1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ReturnSequenceEndsWithTheDoctorsPartingLineAndGoesOnTo83()
	{
		Flags("OriginalEnding_Start", "Return_8_2_Controller");
		mScene = SceneMainHost.Build();
		BuildHospital();
		MapHost next = new MapHost("TileMap_8_3_generated", 14, 21);
		next.AddController<csEventTileMapBase>();
		next.Register();
		Play("TileMap_8_2_generated", 4, 5, "DOWN");
		for(int i = 0; i < 900 && mScene.mPlayController.mCurrentMapString != "TileMap_8_3_generated"; i++)
		{
			Read(0.1f);
		}
		Assert.Equal("TileMap_8_3_generated", mScene.mPlayController.mCurrentMapString);
		// Ari walks away after text_9_5_6: the doctor's parting line follows, as at the end of the argument.
		Assert.Equal("text_8_4_30", mShown[mShown.IndexOf("text_9_5_6") + 1]);
	}

	// ---- rules ----

	[Fact]
	public void SecondVisitRebuildsTheFirstMapFromTheSavedPrologue()
	{
		mScene = SceneMainHost.Build();
		MapHost.BuildFirstMap();
		Run(4f);
		Assert.Equal("Y", Info.GetStringData("PROLOGUE"));

		Host.Reset();
		PlayerPrefs.FilePath = mPrefsPath;
		mScene = SceneMainHost.Build();
		MapHost.BuildFirstMap();
		Run(4f);
		Assert.Equal(new Vector2(5, 5), Player.mCurrentIndex);
		Assert.True(Map<csTileMap_1_1_Controller>().mRedDisplay.activeSelf);
		Assert.Equal(new[] { "defaultclose" }, Map<csTileMap_1_1_Controller>().mB1_EnterObject.Triggers.ToArray());
		Press("UP");
		Assert.Equal(new Vector2(5, 4), Player.mCurrentIndex);
	}

	[Fact]
	public void ToysTakenAreGivenBackWhenTheRoomIsLeftBeforeItsEnd()
	{
		Flags("PROLOGUE", "STAGE_ONE_COMPLETION_DOOR_LOCK", "STARTANI_1_6");
		mScene = SceneMainHost.Build();
		BuildToyRoom();
		Play("TileMap_1_6_generated", 1, 1, "UP");
		Take();
		Assert.Equal(1, Count("item_1_6_toy_1"));
		Assert.False(Map<csTilemap_1_6_Controller>().mToyObj[0].activeSelf);

		Press("LEFT");
		Act();
		Assert.Equal(0, Count("item_1_6_toy_1"));
		Assert.Equal(string.Empty, Info.GetStringData("GETTOY_1"));
		Assert.True(Map<csTilemap_1_6_Controller>().mToyObj[0].activeSelf);
		Take();
		Assert.Equal(1, Count("item_1_6_toy_1"));
	}

	// One event of type _event at (1, 0), faced by the player from (1, 1).
	void PlayBeside(System.Type _event, params string[] _flags)
	{
		Flags(_flags);
		mScene = SceneMainHost.Build();
		MapHost map = new MapHost("TileMap_test_generated", 3, 2);
		map.AddController<csEventTileMapBase>();
		map.AddEvent<csItemHaveEvent>(1, 0);
		map.Tile(1, 0).AddComponent(_event);
		map.Register();
		Play("TileMap_test_generated", 1, 1, "UP");
	}

	[Theory]
	[InlineData(typeof(csEvent_1_1_cafe_door), "item_1_4_library_key")]
	[InlineData(typeof(csEvent_1_1_cabinet), "item_1_5_mop_stick")]
	[InlineData(typeof(csEvent_1_1_redbell), "item_1_1_cafe_password_key")]
	[InlineData(typeof(csEvent_1_6_bookcase), "item_1_6_toy_1")]
	[InlineData(typeof(csEvent_1_6_toyBox), "item_1_6_childrens_book")]
	[InlineData(typeof(csEvent_3_10_GetItem), "item_3_10_bucket")]
	public void ItemUsedOnTheWrongEventIsKeptAndNothingOpens(System.Type _event, string _item)
	{
		PlayBeside(_event);
		Info.AddItemCount(_item, "1");
		Use(_item);
		Assert.Equal(1, Count(_item));
		Assert.False(mScene.mPlayController.IsPopupOpen());
		Assert.False(mScene.mCenterMessage.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(typeof(csEvent_1_7_cookie), "STAGEONESTART")]
	[InlineData(typeof(csEvent_3_9_skull), "")]
	[InlineData(typeof(csEvent_1_6_cleanKey), "USEDITEMPENGUINCOOKIE")]
	[InlineData(typeof(csEvent_3_10_Bucket), "")]
	public void ChoosingNothingLeavesTheEventAsItWas(System.Type _event, string _flag)
	{
		PlayBeside(_event, _flag);
		Act();
		Read(0.2f);
		Assert.True(mScene.mActionPopup.gameObject.activeSelf);
		Pick(1);
		Run(0.5f);
		Assert.False(mScene.mPlayController.IsPopupOpen());
		Assert.False(mScene.mCenterMessage.gameObject.activeSelf);
		Assert.Equal(string.Empty, Info.GetStringData("GETCOOKIE") + Info.GetStringData("GETCLEANKEY") + Info.GetStringData("GETBUCKET_3_10"));
		Assert.True(mScene.mKeyPad.activeSelf);
	}
}
