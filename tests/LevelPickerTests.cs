/*
 * Drives the level picker through its buttons, drag and keys, and checks the values it writes to
 * the shared Constants: the chosen level, that level's wave time, and the sprites that name the
 * level. Scene changes are read back from Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class LevelPickerTests : PlayerTest
{
	static string Shown(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void PickerStartsOn15WrapsPansAndLoadsScenes()
	{
		// Load sets level 3, yet the picker opens on level 15 with its 900-second wave.
		Load("LevelSelectionNew", 3);
		Assert.Equal(15, Constants.LevelCount);
		Assert.Equal(900f, Constants.TimeForWave);
		Assert.Equal("LevelNumber15", Shown("LevelNumber"));

		var background = Find("LevelsBackground").transform;
		Driver.Drag("LevelImage", -100, 0, 0.5f);
		Wait(3);
		// A 100-pixel drag left moves the background to x -50, and a 1000-pixel drag stops it at
		// -135, so the pan goes no further than that.
		Assert.Equal(-50f, background.position.x, 0);
		Driver.Drag("LevelImage", -1000, 0, 0.5f);
		Wait(3);
		Assert.Equal(-135f, background.position.x, 0);

		// GameObject.Find skips inactive objects, so the hidden notice and the loading view are
		// taken from Host.Objects instead.
		var notice = Host.Objects.First(o => o.name == "UnlockNotice");
		notice.SetActive(true);
		Driver.Tap("OKButton");
		Assert.False(notice.activeSelf);
		var loading = Host.Objects.First(o => o.name == "LoadingView");
		Driver.Tap("StartMission");
		Assert.True(loading.activeSelf);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		// One click is for OKButton and one is for StartMission.
		Assert.Equal(2, Host.Reported("sound").Count(s => s == "ButtonClick"));

		Load("LevelSelectionNew");
		Driver.Tap("Back");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Load("LevelSelectionNew");
		Driver.Key(KeyCode.Escape);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void EveryLevelGetsItsWaveTimeAndBothEndsWrap()
	{
		// This array is indexed by level minus one, so level 1 gets 300 seconds and level 7 gets
		// 1120.
		float[] times = { 300, 540, 540, 540, 660, 900, 1120, 900, 900, 900, 900, 900, 900, 900, 900 };
		Load("LevelSelectionNew");
		for (int level = 15; level >= 1; level--)
		{
			// The picker opens on 15, so the first pass checks it without a tap.
			if (level < 15) Driver.Tap("LeftButton");
			Assert.Equal(level, Constants.LevelCount);
			Assert.Equal(times[level - 1], Constants.TimeForWave);
			Assert.Equal("LevelNumber" + level, Shown("LevelNumber"));
			Assert.Equal("LevelImage" + level, Shown("LevelImage"));
		}
		// LeftButton on level 1 wraps to 15, and RightButton on 15 wraps back to 1.
		Driver.Tap("LeftButton");
		Assert.Equal(15, Constants.LevelCount);
		Assert.Equal(900f, Constants.TimeForWave);
		Driver.Tap("RightButton");
		Assert.Equal(1, Constants.LevelCount);
		Assert.Equal(300f, Constants.TimeForWave);
		Assert.Equal(Enumerable.Repeat("LevelImage levelImageAnimEnd", 15).Append("LevelImage levelImageAnim"), Host.Reported("animation"));
		Assert.Null(Find("LockImage"));
	}
}
