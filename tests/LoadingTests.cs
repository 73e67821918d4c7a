/*
 * Checks the boot screen. The player starts on Loading, and the first block grows past 1.05 within
 * half a second. The blocks then log in the order 0, 1, 2 and back to 0, and MainMenu replaces
 * Loading between 4.8 and 6 seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Hosting;
using Xunit;

public class LoadingTests : PlayerTest
{
	[Fact]
	public void BlocksPulseInTurnThenMainMenuLoadsAtFiveSeconds()
	{
		Assert.Equal("Loading", Application.loadedLevelName);
		Wait(0.5f);
		Assert.True(Find("Block0").transform.localScale.x > 1.05f);
		Wait(4.3f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Wait(1.2f);
		var blocks = Host.Reported("log").Where(l => l.StartsWith("Block Num")).Take(4);
		Assert.Equal(new[] { "Block Num = 0", "Block Num = 1", "Block Num = 2", "Block Num = 0" }, blocks);
		Assert.Contains("Replace Scene", Host.Reported("log"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
