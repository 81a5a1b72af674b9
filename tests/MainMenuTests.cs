/*
 * Plays the main menu and checks the FPS text and how many ads each network prints.
 */
using Xunit;
using static Player;

public class MainMenuTests
{
	[Fact]
	public void FpsTextAppearsAfterTheFirstSecond()
	{
		// The FPS text should be absent at 0.9 s and present at 1.1 s.
		string output = Play("wait 0.9", "screen", "wait 0.2", "screen");
		Assert.Equal(1, Count(output, "GUIText"));
		Assert.Matches("GUIText FPS Display \"[0-9]+\\.[0-9]ms [0-9]+\\.[0-9]{2}FPS\"", output);
	}

	[Fact]
	public void AdmobInterstitialShowsOnce()
	{
		Assert.Equal(1, Count(Play("wait 2"), "ad admob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID\n"));
	}

	[Fact]
	public void ChartboostShowsAtStartAndOnEachEscape()
	{
		Assert.Equal(1, Count(Play("wait 1"), "ad chartboost interstitial YOUR_CHARTBOOST_APP_ID Default\n"));
		// Chartboost shows one ad at start and one per Escape, three in all.
		Assert.Equal(3, Count(Play("wait 1", "escape", "wait 1", "escape", "wait 1"), "ad chartboost interstitial YOUR_CHARTBOOST_APP_ID Default\n"));
	}

	[Fact]
	public void HeyzapShowsAtStart()
	{
		Assert.Equal(1, Count(Play("wait 1"), "ad heyzap interstitial YOUR_HEYZAP_PUBLISHER_ID\n"));
	}

	[Fact]
	public void LeadboltShowsADisplayAdOnEachModuleFailedEvent()
	{
		Assert.Equal(0, Count(Play("wait 1"), "ad leadbolt"));
		// Leadbolt shows nothing on its own. Each onModuleFailedEvent message gives one display
		// ad.
		Assert.Equal(2, Count(Play("wait 1", "message Ads onModuleFailedEvent", "message Ads onModuleFailedEvent"), "ad leadbolt display YOUR_LEADBOLT_SECTION_ID\n"));
	}
}
