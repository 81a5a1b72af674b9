/*
 * Plays the level scenes through Play and checks the text they print: GUI lines from `screen`,
 * wheel and audio readouts, sounds, ads and PlayerPrefs values. Drive first stores MusicOn True,
 * TurnControl steering and HighestLevelAchieved 1, so those tests start from the same saved state.
 * All pulls the numbers out of that text. Taps are GUI pixels from the top-left, while touches are
 * screen pixels from the bottom-left.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Player;

public class DrivingTests
{
	static string Drive(params string[] commands)
	{
		// The prefs come ahead of the given commands, so they are set before any scene command.
		// Tests that call Play directly set their own TurnControl.
		return Play(new[] { "pref MusicOn True", "pref TurnControl steering", "pref HighestLevelAchieved 1" }.Concat(commands).ToArray());
	}

	// Group 1 of each match of the pattern, in the order printed.
	static string[] All(string output, string pattern)
	{
		// For example, with pattern `label "" ([0-5]) \(` and three lives labels that each show 5,
		// the result is {"5","5","5"}.
		return Regex.Matches(output, pattern).Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void RacePedalDrivesAndItsReleaseBrakes()
	{
		// There are three `screen` dumps: one before driving, one while the race pedal at 1171,187
		// is held with the host reporting 300 rpm and 10 m/s, and one after release. Each
		// assertion below lists one value per dump.
		string output = Drive("scene 1", "wait 0.1", "screen", "physics 300 10", "wait 1", "touch began 1171 187", "screen", "touch ended 1171 187", "screen");
		Assert.Contains("texture \"\" steering_wheel", output);
		Assert.Contains("label \"Level 1\"", output);
		Assert.Equal(new[] { "5", "5", "5" }, All(output, "label \"\" ([0-5]) \\("));
		Assert.Equal(new[] { "0", "20", "20" }, All(output, "label \"([0-9]+) Km/h\""));
		Assert.Equal(new[] { "01:30", "01:29", "01:29" }, All(output, "label \"([0-9]{2}:[0-9]{2})\""));
		Assert.Equal(new[] { "raceOff", "raceOn", "raceOff" }, All(output, "GUITexture race ([a-zA-Z]+)"));
		// Once the pedal is released, the expected readout is motor 0 and brake 120, so letting go
		// brakes rather than coasting.
		Assert.Equal(new[] { "motor 0 brake 0", "motor 29.52 brake 0", "motor 0 brake 120" }, All(output, "FrontLeftWheel steer 0 (.*)\n"));
		Assert.Contains("AudioSource Car pitch 1.81", output);
	}

	[Fact]
	public void GearsShiftUpAboveMaxRpmAndDownBelowMinRpm()
	{
		// There are two readouts. The first comes after 1000 rpm at 10 m/s and the second after 30
		// rpm at 1 m/s, so the same pedal gives different motor torques in the two gears.
		string output = Drive("scene 1", "physics 1000 10", "wait 0.1", "touch began 1171 187", "screen", "touch ended 1171 187",
			"physics 30 1", "wait 0.1", "touch began 1171 187", "screen");
		Assert.Equal(new[] { "97.56", "18.56" }, All(output, "FrontLeftWheel steer 0 motor ([0-9.]+)"));
	}

	[Fact]
	public void BrakePedalDrivesBackAndLightsTheBrakeLight()
	{
		// 986,142 lies inside the brake's default inset from the host, which spans 908.8 to 1062.4
		// across and 64.8 to 218.4 up. Under accelometer control, 102,142 is expected to hit the
		// brake instead.
		string output = Drive("scene 1", "touch began 986 142", "screen", "touch ended 986 142", "screen");
		Assert.Equal(new[] { "brakes-on", "brakes-off" }, All(output, "GUITexture brake ([a-z-]+)"));
		Assert.Equal(new[] { "motor -27.84 brake 0", "motor 0 brake 120" }, All(output, "FrontLeftWheel steer 0 (.*)\n"));
		Assert.Equal(new[] { true, false }, All(output, "active: (.*)").Select(line => line.Contains("BrakeLight")));
		Assert.Contains("GUITexture brake brakes-on", Play("pref TurnControl accelometer", "scene 1", "touch began 102 142", "screen"));
	}

	[Fact]
	public void WheelAndTiltSteerByBand()
	{
		// The touch drags the wheel 100 pixels right, then 200 down. After release and a
		// one-second wait, steering is expected back at 0.
		string wheel = Drive("scene 1", "touch began 189 356", "touch moved 289 356", "screen", "touch moved 289 156", "screen", "touch ended 289 156", "wait 1", "screen");
		Assert.Equal(new[] { "5", "10", "0" }, All(wheel, "FrontLeftWheel steer ([0-9.-]+)"));
		Assert.Contains("steering_wheel (12.8,288,352.8,352.8) rot 13", wheel);
		// Tilt readings are expected to fall in steps of five: 0.3 gives 10, -0.7 gives -15 and
		// 0.1 gives 5.
		string tilt = Play("pref TurnControl accelometer", "scene 1", "tilt 0.3", "wait 0.1", "screen", "tilt -0.7", "wait 0.1", "screen", "tilt 0.1", "wait 0.1", "screen");
		Assert.Equal(new[] { "10", "-15", "5" }, All(tilt, "FrontLeftWheel steer ([0-9.-]+)"));
		Assert.DoesNotContain("steering_wheel", tilt);
	}

	[Fact]
	public void CountdownTicksInItsLastSecondsAndEndsTheGame()
	{
		// Level 3 starts at 01:10. The `pref mark` key is unset, so it prints "mark 0": GetString
		// gives an empty string, which falls through to GetInt. Splitting on that line cuts the
		// output at 64.1 s, when about six seconds remain, and the 6.2 s after it reach 00:00.
		string[] output = Drive("scene 3", "wait 0.1", "screen", "wait 64", "pref mark", "wait 6.2", "screen").Split("mark 0");
		Assert.Contains("label \"01:10\"", output[0]);
		Assert.DoesNotContain("TickTock", output[0]);
		Assert.InRange(Count(output[1], "sound TickTock"), 4, 5);
		Assert.Contains("label \"00:00\"", output[1]);
		Assert.Contains("GameOverPanel", output[1]);
	}

	[Fact]
	public void CountdownLengthFollowsTheLevel()
	{
		string output = Drive(Enumerable.Range(1, 6).SelectMany(level => new[] { "scene " + level, "wait 0.1", "screen" }).ToArray());
		Assert.Equal(new[] { "01:30", "01:20", "01:10", "01:30", "01:30", "05:00" }, All(output, "label \"([0-9]{2}:[0-9]{2})\""));
	}

	[Fact]
	public void CoinCountsFiveOnce()
	{
		// The second trigger on the same coin must add nothing and play no sound. The coin also
		// drops out of the active list.
		string output = Drive("scene 1", "trigger Coin1 coincolider", "trigger Coin1 coincolider", "screen");
		Assert.Contains("label \"5\"", output);
		Assert.Equal(1, Count(output, "sound coin"));
		Assert.DoesNotContain("Coin1", All(output, "active: (.*)")[0]);
	}

	[Fact]
	public void CrashesCostLivesUntilGameOver()
	{
		// Lives start at 5. The first crash, at 3.1 s, leaves 4 and shows CarDemage, which is
		// hidden 1.1 s later. Four more crashes, each 3.1 s after the last, reach 0 and the
		// game-over panel, with five Crash sounds in all.
		string output = Drive(new[] { "scene 1", "wait 3.1", "collide Rock Colliders", "screen", "wait 1.1", "screen" }
			.Concat(Enumerable.Repeat(new[] { "wait 3.1", "collide Rock Colliders" }, 4).SelectMany(c => c)).Append("screen").ToArray());
		Assert.Equal(new[] { "4", "4", "0" }, All(output, "label \"\" ([0-5]) \\("));
		Assert.Equal(new[] { true, false, true }, All(output, "active: (.*)").Select(line => line.Contains("CarDemage")));
		Assert.Equal(5, Count(output, "sound Crash"));
		Assert.Contains("GameOverPanel", output);
	}

	[Fact]
	public void SecondCrashWithinThreeSecondsCostsNoLife()
	{
		// The second crash comes one second after the first.
		string output = Drive("scene 1", "wait 3.1", "collide Rock Colliders", "wait 1", "collide Rock Colliders", "screen");
		Assert.Equal(new[] { "4" }, All(output, "label \"\" ([0-5]) \\("));
		Assert.Equal(1, Count(output, "sound Crash"));
	}

	[Fact]
	public void WinShowsThePanelUnlocksTheNextLevelAndSavesTheCoinsOnce()
	{
		// 392,432 is the win panel's Next button. The expected run of lines shows
		// HighestLevelAchieved rising from 1 to 2, the 5 coins saved, and scene 2 loading right
		// after the tap.
		string output = Drive("scene 1", "trigger Coin1 coincolider", "trigger WinPoint", "screen", "wait 1", "screen", "wait 1",
			"pref HighestLevelAchieved", "pref coins", "tap 392 432");
		Assert.Contains("WinEffect1", All(output, "active: (.*)")[0]);
		Assert.Equal(1, Count(output, "label \"\" WinPanel"));
		Assert.Contains("HighestLevelAchieved 2\ncoins 5\nscene 2\n", output);
	}

	[Fact]
	public void OnlyAWinOnTheHighestLevelUnlocksTheNext()
	{
		// A win on level 1 with level 3 already reached leaves 3, and 904,432 is Home. A win on
		// level 3 then raises it to 4.
		string output = Drive("pref HighestLevelAchieved 3", "scene 1", "trigger WinPoint", "wait 1", "pref HighestLevelAchieved", "tap 904 432",
			"scene 3", "trigger WinPoint", "wait 1", "pref HighestLevelAchieved");
		Assert.Contains("HighestLevelAchieved 3\nscene mainmenu\n", output);
		Assert.EndsWith("HighestLevelAchieved 4\n", output);
	}

	[Fact]
	public void NextAfterLevelSixLoadsTheMainMenu()
	{
		string output = Drive("pref HighestLevelAchieved 6", "scene 6", "trigger WinPoint", "wait 1", "pref HighestLevelAchieved", "tap 392 432");
		Assert.EndsWith("HighestLevelAchieved 6\nscene mainmenu\n", output);
	}

	[Fact]
	public void PauseStopsTimeAndAudioUntilResumed()
	{
		// 1152,37 pauses. On the pause panel, 392 resumes, 648 restarts and 904 goes home. The
		// clock shows 01:30 after five paused seconds and 01:28 after two resumed ones, and Escape
		// brings the panel back.
		string output = Drive("scene 1", "tap 1152 37", "wait 5", "trigger Coin1 coincolider", "screen", "tap 392 432", "wait 2", "screen",
			"escape", "screen", "tap 648 432", "tap 1152 37", "tap 904 432");
		Assert.Equal(new[] { "01:30", "01:28", "01:28" }, All(output, "label \"([0-9]{2}:[0-9]{2})\""));
		Assert.Equal(2, Count(output, "label \"\" PausePanel"));
		Assert.DoesNotContain("sound coin", output);
		Assert.Equal(2, Count(output, "scene 1\n"));
		Assert.EndsWith("scene mainmenu\n", output);
	}

	[Fact]
	public void GameOverPanelRestartsOrGoesHome()
	{
		// Hitting the walker ends the game. On the game-over panel, 456,432 restarts and 801,432
		// goes home.
		string output = Drive("scene 1", "collide Walker man", "screen", "tap 456 432", "collide Walker man", "tap 801 432");
		Assert.Contains("label \"\" GameOverPanel", output);
		Assert.Equal(2, Count(output, "scene 1\n"));
		Assert.EndsWith("scene mainmenu\n", output);
	}

	[Fact]
	public void InterstitialShowsOnceOnPauseGameOverAndWinWhenLoaded()
	{
		// The pause, game-over and win panels each show one AdMob interstitial. The stub plugin
		// loads one on each request and uses it up when shown.
		string output = Drive("scene 1", "tap 1152 37", "tap 392 432", "tap 1152 37", "tap 648 432", "collide Walker man", "wait 1",
			"tap 456 432", "trigger WinPoint", "wait 1");
		Assert.Equal(3, Count(output, "ad admob interstitial YOUR_INTERSTITIAL_AD_UNIT_ID\n"));
	}
}
