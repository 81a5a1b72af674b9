/*
 * Plays the levels scene with chosen prefs and checks the tile grid it draws and which tiles are
 * open. It also checks what a tap on a tile, the back button or Escape loads.
 */
using Xunit;
using static Player;

public class LevelSelectTests
{
	[Fact]
	public void OpenTileLoadsItsLevelAndLockedTileDoesNothing()
	{
		// Tiles are 153.6 wide and 179.2 apart, so 640,216 lands on tile 2 (563.2 to 716.8).
		// 819,216 lands on locked tile 3 (742.4 to 896).
		string output = Play("pref HighestLevelAchieved 2", "pref MusicOn True", "scene levels", "screen", "tap 819 216", "tap 640 216");
		Assert.Contains("box \"\" - (0,0,1280,720)\nbox \"\" - (179.2,100.8,921.6,518.4)\n", output);
		Assert.Contains("button \"2\" Unlocked_level (563.2,144,153.6,144)", output);
		Assert.Contains("box \"3\" locked_level (742.4,144,153.6,144)", output);
		Assert.Contains("box \"6\" locked_level", output);
		Assert.Equal(4, Count(output, "box \"\" lock ("));
		Assert.DoesNotContain("scene 3", output);
		Assert.Contains("sound click\nspinner on\nscene 2\n", output);
	}

	[Fact]
	public void FirstVisitStoresOneAndSoundWaitsForMusicOn()
	{
		string output = Play("scene levels", "pref HighestLevelAchieved", "screen", "tap 461 216");
		Assert.Contains("HighestLevelAchieved 1", output);
		Assert.Contains("box \"2\" locked_level", output);
		Assert.Contains("spinner on\nscene 1\n", output);
		Assert.DoesNotContain("sound", output);
	}

	[Fact]
	public void BackButtonAndEscapeLoadTheMainMenu()
	{
		Assert.Equal(3, Count(Play("scene levels", "tap 192 547", "scene levels", "escape"), "scene mainmenu"));
	}
}
