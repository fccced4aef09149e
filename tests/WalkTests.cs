/*
 * Moves the player across real and built maps through input calls and frame runs, then checks
 * positions, states, flags and items. StartGame marks the prologue as seen unless asked not to,
 * builds the scene and first map, and runs 0.1 s. The shared mScene then backs the Player, Info
 * and MapTile helpers. Press sends one direction as a press and release and runs 0.6 s, so each
 * step ends before the next. Tests that build their own map register it before StartGame and then
 * Load it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The player on the maps: walking, scripted walks, acting on tiles, items, doors, saved progress,
/// monsters; then the rules these rest on. Scenes come from SceneMainHost and MapHost.
/// </summary>
public class WalkTests : HostTest
{
	SceneMainHost mScene;

	// A new game on TileMap_1_1_generated at (5, 5), facing down; the prologue is skipped unless asked.
	void StartGame(bool _prologue = false)
	{
		if(!_prologue)
		{
			// Marking PROLOGUE first skips the opening walk, which would otherwise move the player
			// from (5, 5) to (5, 6).
			csPlayerSecure.GetInstance().SetString("PROLOGUE", "Y");
		}
		mScene = SceneMainHost.Build();
		MapHost.BuildFirstMap();
		Run(0.1f);
	}

	csCharacterController Player
	{
		get { return mScene.Player; }
	}

	csGameInfoController Info
	{
		get { return mScene.mInfoController; }
	}

	csTileInfo MapTile(int _x, int _y)
	{
		// Reads the current map container each time, so it follows loads. A tile's mHaveMoveItem
		// shows whether a box sits there.
		return mScene.mPlayController.mMapContainer.GetComponent<csTileController>().GetGameObjectIndex(_x, _y).GetComponent<csTileInfo>();
	}

	void Press(params string[] _directions)
	{
		foreach(string direction in _directions)
		{
			Player.InputDirection(direction);
			Player.InputRelease();
			// Releasing at once makes this a single press rather than a held walk. 0.6 s is 12
			// frames of 0.05 s, enough here for one step to finish.
			Run(0.6f);
		}
	}

	void Load(string _name, int _x, int _y)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic["NAME"] = _name;
		dic["UserCurrentMapPosX"] = _x.ToString();
		dic["UserCurrentMapPosY"] = _y.ToString();
		dic["UserCurrentMapDirection"] = "DOWN";
		mScene.mPlayController.mCurrentPlayerInfoDic = dic;
		mScene.mPlayController.mIsLoadMode = "currentload";
		mScene.mPlayController.CurrentLoadMap();
		Run(0.1f);
	}

	// Mop at (2, 7): walk next to it, act, close the text, take it.
	void TakeMop()
	{
		// From (5, 5), two downs reach (5, 7) and two lefts reach (3, 7). The third LEFT meets the
		// mop and only turns the player to face it, which is why four RIGHTs later stop at (6, 7)
		// beside the bell.
		Press("DOWN", "DOWN", "LEFT", "LEFT", "LEFT");
		Player.InputAction();
		Run(0.1f);
		mScene.mMessagePopup.MessageButtonAction();
		Run(0.1f);
		mScene.PickChoice(0);
		Run(0.1f);
	}

	[Fact]
	public void KeyPressMovesOneTileHeldKeyWalksOnBlockedStopsBoxIsPushedCameraFollows()
	{
		StartGame();
		Press("UP");
		Assert.Equal(new Vector2(5, 4), Player.mCurrentIndex);
		Assert.Equal(MapHost.TilePosition(5, 4), Player.transform.position);
		// The tile above (5, 4) is blocked, so the second UP leaves the player in place, idle and
		// facing up.
		Press("UP");
		Assert.Equal(new Vector2(5, 4), Player.mCurrentIndex);
		Assert.Equal("UP_idle", Player.mCurrentCharState);
		Run(1f);
		Assert.True(Vector2.Distance(mScene.mCamera.transform.position, Player.transform.position) < 0.1f);

		// A key held for three tiles walks three and stops idle; a wall ends a held walk.
		mScene.HoldDirection("DOWN", 3, () => Run(0.05f));
		Run(1f);
		Assert.Equal(new Vector2(5, 7), Player.mCurrentIndex);
		Assert.Equal("DOWN_idle", Player.mCurrentCharState);
		// A held UP with no release walks from (5, 7) until the wall stops it at (5, 4). The input
		// then reads Default.
		Player.InputDirection("UP");
		Run(3f);
		Assert.Equal(new Vector2(5, 4), Player.mCurrentIndex);
		Assert.Equal("UP_idle", Player.mCurrentCharState);
		Assert.Equal("Default", Player.mInputString);

		Press("DOWN", "DOWN", "LEFT");
		GameObject box = MapTile(3, 6).mHaveMoveItem;
		// From (5, 4), the earlier DOWN, DOWN, LEFT reached (4, 6); this LEFT pushes the box from
		// (3, 6) to (2, 6) and steps into (3, 6).
		Press("LEFT");
		Assert.Equal(new Vector2(3, 6), Player.mCurrentIndex);
		Assert.Same(box, MapTile(2, 6).mHaveMoveItem);
		Assert.Null(MapTile(3, 6).mHaveMoveItem);

		// With mIsEnable false, direction input is expected to move nothing.
		Player.mIsEnable = false;
		Press("RIGHT");
		Assert.Equal(new Vector2(3, 6), Player.mCurrentIndex);
	}

	[Fact]
	public void ScriptedWalkGoesAroundTheWallAndCallsBackOnce()
	{
		StartGame();
		Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();
		// The target (5, 2) lies beyond the wall above (5, 4), so the walk must go around it. 12 s
		// bounds the walk, and the tag must arrive once.
		Player.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(5, 2), "LEFT", recorder, "ARRIVED");
		Run(12f);
		Assert.Equal(new[] { "ARRIVED" }, recorder.mTags);
		Assert.Equal(new Vector2(5, 2), Player.mCurrentIndex);
		Assert.Equal(MapHost.TilePosition(5, 2), Player.transform.position);
		Assert.Equal("LEFT", Player.mCharacterDirection);
	}

	[Fact]
	public void ActionReachesTheFacedEventAndAnInfoTileShowsItsMessage()
	{
		StartGame();
		Press("RIGHT", "RIGHT", "RIGHT", "UP", "UP", "UP");
		Assert.Equal(new Vector2(8, 3), Player.mCurrentIndex);
		// From (5, 5), three RIGHTs and three UPs end at (8, 3). Acting there opens the text at
		// once, before any frame runs.
		Player.InputAction();
		Assert.True(mScene.mMessagePopup.gameObject.activeSelf);
		Assert.Equal("text_1_1_12", mScene.mMessagePopup.mMessageLabel.text);

		// Input waits while the popup is open.
		Press("DOWN");
		Assert.Equal(new Vector2(8, 3), Player.mCurrentIndex);
	}

	[Fact]
	public void ItemIsPickedUpAndUsedOnAnotherEvent()
	{
		StartGame();
		TakeMop();
		// Once taken, the count is 1 and the item can no longer be picked up.
		Assert.Equal("1", Info.ItemCount("item_1_5_mop_stick"));
		Assert.False(Info.ItemEnableGetState("item_1_5_mop_stick"));

		// The red bell at (7, 7) takes the mop.
		Press("RIGHT", "RIGHT", "RIGHT", "RIGHT");
		Assert.Equal(new Vector2(6, 7), Player.mCurrentIndex);
		// Using the mop while facing the bell lowers its count from 1 to 0 and sets USEDITEMMOP.
		Player.InputUseItem("item_1_5_mop_stick");
		Assert.Equal("0", Info.ItemCount("item_1_5_mop_stick"));
		Assert.Equal("Y", Info.GetStringData("USEDITEMMOP"));
	}

	[Fact]
	public void UnlockedDoorTakesThePlayerToItsMapLockedOneDoesNot()
	{
		// Both flags are stored before the scene builds. The door straight below keeps the player
		// on the first map, while the one reached after LEFT, DOWN leads to the store map at (1,
		// 2).
		csPlayerSecure.GetInstance().SetString("STAGE_ONE_COMPLETION_DOOR_LOCK", "Y");
		csPlayerSecure.GetInstance().SetString("LOCK_CafeDoor_UNLOCK", "Y");
		StartGame();
		Press("DOWN", "DOWN", "DOWN", "DOWN");
		Player.InputAction();
		Run(0.1f);
		Assert.Equal("TileMap_1_1_generated", mScene.mPlayController.mCurrentMapString);

		Press("LEFT", "DOWN");
		Player.InputAction();
		Run(0.1f);
		Assert.Equal("TileMap_1_1_store_generated", mScene.mPlayController.mCurrentMapString);
		Assert.Equal(new Vector2(1, 2), Player.mCurrentIndex);
		Assert.Equal(MapHost.TilePosition(1, 2), Player.transform.position);
	}

	[Fact]
	public void FlagsAndItemsSurviveARestart()
	{
		StartGame();
		TakeMop();
		Host.Reset();
		// Setting FilePath again after the reset makes the second run read the same prefs file the
		// first one wrote.
		PlayerPrefs.FilePath = mPrefsPath;
		StartGame();
		Assert.Equal("Y", Info.GetStringData("TILEMAP_1_5_MOP_GET"));
		Assert.Equal("1", Info.ItemCount("item_1_5_mop_stick"));
		Assert.False(Info.ItemEnableGetState("item_1_5_mop_stick"));
	}

	[Fact]
	public void MonsterChasesCatchesAndTheMapStartsAgainAtTheEntry()
	{
		// Stored before the scene builds, so the monster is present on the first map.
		csPlayerSecure.GetInstance().SetString("AllMapFootMonster", "Y");
		StartGame();
		GameObject firstMap = mScene.mPlayController.mMapContainer;
		Press("DOWN", "DOWN");
		Run(1f);
		csMonsterNav monster = firstMap.GetComponentInChildren<csMonsterNav>();
		Assert.NotNull(monster);
		Vector2 spawn = monster.transform.position;
		Run(1f);
		Assert.True(Vector2.Distance(monster.transform.position, Player.transform.position) < Vector2.Distance(spawn, Player.transform.position));

		// Until the reload after the catch (the monster comes back 1 s later, on the entry tile).
		for(int i = 0; i < 600 && mScene.mPlayController.mMapContainer == firstMap; i++)
		{
			Host.Frame(0.02f);
		}
		Assert.Contains("Default", Player.mPlayerAnimator.Triggers);
		Assert.NotSame(firstMap, mScene.mPlayController.mMapContainer);
		Assert.Equal(new Vector2(5, 5), Player.mCurrentIndex);
		Assert.Equal(MapHost.TilePosition(5, 5), Player.transform.position);
		Assert.True(Player.mIsEnable);
	}

	[Fact]
	public void CountsStopAtZeroAndUnsetFlagsReadEmpty()
	{
		StartGame();
		Assert.Equal(string.Empty, Info.GetStringData("never_set"));
		Assert.Equal("0", Info.ItemCount("never_had"));
		// An unset flag reads as an empty string, and an unknown item reads as count 0 and still
		// gettable. Subtracting 3 from 1 stops at 0.
		Assert.True(Info.ItemEnableGetState("never_had"));
		Info.AddItemCount("key", "1");
		Assert.Equal("0", Info.SubItemCount("key", "3"));

		// With none left, using the item reaches no event.
		Press("DOWN", "DOWN", "RIGHT");
		Player.InputUseItem("item_1_5_mop_stick");
		Assert.Equal(string.Empty, Info.GetStringData("USEDITEMMOP"));
	}

	[Fact]
	public void NoPathMeansNoWalkAndNoCallback()
	{
		// A 5 by 3 map with column 2 blocked on every row, so (0, 1) and (4, 1) have no path
		// between them.
		MapHost map = new MapHost("TileMap_walled", 5, 3);
		map.AddController<csEventTileMapBase>();
		for(int y = 0; y < 3; y++)
		{
			map.Block(2, y);
		}
		map.Register();
		StartGame();
		Load("TileMap_walled", 0, 1);

		List<PathNode> found = null;
		csTileController tiles = mScene.mPlayController.mMapContainer.GetComponent<csTileController>();
		tiles.GetFindPath(tiles.GetGameObjectIndex(0, 1), tiles.GetGameObjectIndex(4, 1), (path) => found = path, "test");
		// The callback runs before GetFindPath returns and gets an empty list, not null, when no
		// path exists.
		Assert.Empty(found);

		Recorder recorder = new GameObject("Recorder").AddComponent<Recorder>();
		Player.GetComponent<csCharacterNav>().MoveAndShowDirection(new Vector2(4, 1), "UP", recorder, "ARRIVED");
		Run(3f);
		// Without a path, the scripted walk neither moves the player nor calls back.
		Assert.Empty(recorder.mTags);
		Assert.Equal(new Vector2(0, 1), Player.mCurrentIndex);
	}

	[Fact]
	public void AtTheMapsEdgeThePlayerTurnsButNeitherMovesNorPushesNorActs()
	{
		MapHost map = new MapHost("TileMap_edge", 3, 2);
		map.AddController<csEventTileMapBase>();
		map.AddMoveable(1, 0);
		map.Register();
		StartGame();
		Load("TileMap_edge", 0, 0);

		// LEFT from (0, 0) would leave the map, so the player only turns. No tile is faced, and
		// acting opens nothing.
		Press("LEFT");
		Assert.Equal(new Vector2(0, 0), Player.mCurrentIndex);
		Assert.Equal("LEFT_idle", Player.mCurrentCharState);
		Assert.Null(Player.GetTileForCurrentDirection());
		Player.InputAction();
		Assert.False(mScene.mMessagePopup.gameObject.activeSelf);

		// The box at (1, 0) is pushed to (2, 0), the edge; a second push is blocked.
		Press("RIGHT", "RIGHT");
		Assert.Equal(new Vector2(1, 0), Player.mCurrentIndex);
		Assert.NotNull(MapTile(2, 0).mHaveMoveItem);
	}
}
