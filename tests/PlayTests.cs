/*
 * Runs the built game as a child process through dotnet, types commands on its standard input and
 * checks what it prints. Play starts one run, closes input so the game's loop ends, fails on any
 * logged exception and returns standard output. Check appends show and matches whole lines, so
 * show's indentation is part of each expectation. Saved values live only in memory, so every Play
 * starts as a new install, and a test that needs progress replays it first, as UnlockAll does.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

// Each test plays the game as a player does: the start (example/) with typed commands, ';' between them.
public class PlayTests
{
	/// <summary>
	/// Opens the level list, picks level 1 and plays with the first car shown; the trailing ';'
	/// lets more commands follow.
	/// </summary>
	const string Level1 = "click Play;click Level1;click PlayBtn;";

	static string Play (string commands, string args = "")
	{
		var start = new ProcessStartInfo ("dotnet", "example.dll " + args) {
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		using var game = Process.Start (start);
		// Standard error is drained in the background while standard output is read, so a full
		// pipe on either side cannot stall the child.
		var errors = game.StandardError.ReadToEndAsync ();
		game.StandardInput.Write (commands.Replace (';', '\n') + "\n");
		// Closing input makes the game's ReadLine return null, which ends its loop after the last
		// command.
		game.StandardInput.Close ();
		var output = game.StandardOutput.ReadToEnd ();
		game.WaitForExit ();
		// The game logs a script exception and goes on; the logged text includes the exception's
		// type name, so this assertion still fails the test.
		Assert.DoesNotContain ("Exception", errors.Result);
		return output.Replace ("\r", "");
	}

	// Plays the commands, then `show`: each of `shown` is a line of what was printed, none of `hidden` is.
	static string[] Check (string commands, string shown, string hidden = "", string args = "")
	{
		// The lines hold everything printed during the run, ad and sound lines as well as the
		// listing. An expectation can name either, and a hidden line must be absent from all of
		// them.
		var lines = Play (commands + ";show", args).Split ('\n');
		foreach (var line in shown.Split (';'))
			Assert.Contains (line, lines);
		// Empty entries are dropped, so the default empty `hidden` checks nothing.
		foreach (var line in hidden.Split (';', StringSplitOptions.RemoveEmptyEntries))
			Assert.DoesNotContain (line, lines);
		return lines;
	}

	static string Repeat (string command, int times) { return string.Join (";", Enumerable.Repeat (command, times)); }

	/// <summary>
	/// Thirty-one taps; UnlockAllOpensEverythingOnThe31stTap expects thirty to fall short.
	/// </summary>
	static readonly string UnlockAll = Repeat ("click UnlockAll", 31) + ";";

	/// <summary>
	/// Panels sit under MainCanvas, so they are indented two spaces; the ad icon groups are roots
	/// and have no indent.
	/// </summary>
	[Theory]
	[InlineData ("click Play", "  LevelsPanel", "  MainMenuPanel;Ads_Icons1")]
	[InlineData ("click Play;click LevelsBack", "  MainMenuPanel;Ads_Icons1", "  LevelsPanel")]
	[InlineData ("click Settings", "  SettingPanel;Ads_Icons2;Ads_Icons3", "  MainMenuPanel;Ads_Icons1")]
	[InlineData ("click Settings;click SettingBack", "  MainMenuPanel;Ads_Icons1", "  SettingPanel;Ads_Icons2")]
	[InlineData ("click Quit", "  ExitPanel;Ads_Icons2;Ads_Icons3", "  MainMenuPanel;Ads_Icons1")]
	[InlineData ("click Quit;click No", "  MainMenuPanel;Ads_Icons1", "  ExitPanel;Ads_Icons2")]
	[InlineData ("click FreeMode", "  FreeModePanel", "  MainMenuPanel;Ads_Icons1")]
	[InlineData ("click FreeMode;click FreeModeBack", "  MainMenuPanel", "  FreeModePanel")]
	public void MenuButtonsShowTheirPanelAndAdIcons (string commands, string shown, string hidden)
	{
		Check (commands, shown, hidden);
	}

	[Fact]
	public void LevelPagesTurn ()
	{
		// The second page is expected to list Level9 to Level15, still locked, with BackLevelBtn
		// in place of NextLevelbtn.
		Check ("click Play;click NextLevelbtn", "    Level9 (disabled);    Level15 (disabled);    BackLevelBtn", "    Level1;    Level8 (disabled);    NextLevelbtn");
		Check ("click Play;click NextLevelbtn;click BackLevelBtn", "    Level1;    Level8 (disabled);    NextLevelbtn", "    Level9 (disabled);    BackLevelBtn");
	}

	[Fact]
	public void FinishedLevelsOpenLevelsEnvironmentsAndCars ()
	{
		// Level2 starts disabled, so the click is ignored and no car selection opens.
		Check ("click Play;click Level2", "    Level2 (disabled)", "JeepSelectionCanvas");
		// Finishes levels 1 to 10 in turn. Levels 9 and 10 are on the second page, so NextLevelbtn
		// is clicked before them.
		var levels = Enumerable.Range (1, 10).Select (n => (n > 8 ? "click NextLevelbtn;" : "") + "click Level" + n + ";click PlayBtn;enter Finish;wait 3;click CompleteNext");
		// The extra show lists the level page before free mode opens, and hidden lines must be
		// missing from both listings.
		Check ("click Play;" + string.Join (";", levels) + ";show;click LevelsBack;click FreeMode;show;click GreenEnvironment;click NextJeep;click NextJeep",
			"    Level2;    Level8;    GreenFogEnvironment;    SnowEnvironment;HummerYellow;  PlayBtn",
			"      LockImage;    GreenFogEnvironment (disabled);    SnowEnvironment (disabled);    FogEnvironmentUnlockText;    SnowEnvironmentUnlockText;  LockImageForCar");
	}

	[Fact]
	public void ChosenLevelOrEnvironmentOpensCarSelectionAndIsStored ()
	{
		Check ("click FreeMode;click GreenEnvironment", "JeepSelectionCanvas;Jeep", "MainCanvas");
		// A level chosen after an environment is expected to load its own terrain, not the green
		// one chosen before.
		Check ("click FreeMode;click GreenEnvironment;click JeepSelectionBack;click FreeModeBack;" + Level1, "Terrain(Clone);LevelOneResources(Clone)", "GreenTerrain(Clone)");
	}

	[Fact]
	public void CarSelectionCyclesAndLocks ()
	{
		const string selection = "click Play;click Level1;click NextJeep";
		Check (selection, "HummerRed;  LockImageForCar;  HummerRedUnlockText", "Jeep;  PlayBtn");
		Check (selection + ";click NextJeep", "HummerYellow;  LockImageForCar;  HummerYellowUnlockText", "HummerRed;  HummerRedUnlockText");
		Check (selection + ";click NextJeep;click BackJeep;click BackJeep", "Jeep;  PlayBtn", "HummerYellow;HummerRed;  LockImageForCar");
		Check (selection + ";click JeepSelectionBack", "  LevelsPanel", "JeepSelectionCanvas;HummerRed");
	}

	[Fact]
	public void PlayLoadsTheLevelWithTheChosenCarAndAnInterstitial ()
	{
		// Expects the second car, HummerRed, in the level, an AdMob interstitial on the way in,
		// and the menu gone.
		Check (UnlockAll + "click Play;click Level1;click NextJeep;click PlayBtn", "HummerRed;PlayUI;PlayPanel;AdMob interstitial shown", "Jeep;MainMenu");
	}

	[Theory]
	[InlineData ("click Level4", "Terrain(Clone);Road1;LevelFourResources(Clone);TimeLeft: 129;WaterFall;StoneA", "Road2;  Snow")]
	[InlineData ("click Level7", "GreenTerrain(Clone);Road1;LevelSevenResources(Clone);TimeLeft: 109;WaterFall", "Road2;  Snow")]
	[InlineData ("click NextLevelbtn;click Level9", "GreenTerrain(Clone);Road2;LevelNineResources(Clone);TimeLeft: 109;WaterFall", "Road1;  Snow")]
	[InlineData ("click NextLevelbtn;click Level11", "SnowTerrain(Clone);Road2;LevelElevenResources(Clone);TimeLeft: 99;  Snow;skybox: Sky", "Road1;WaterFall;StoneA;Stone2B;Stone3A")]
	[InlineData ("click NextLevelbtn;click Level13", "SnowTerrain(Clone);Road1;LevelThirteenResources(Clone);TimeLeft: 79;  Snow;skybox: Sky", "Road2;WaterFall;StoneB")]
	public void LevelStartsAsItsKindSays (string level, string shown, string hidden)
	{
		// Each row expects Jeep, the first car; `hidden` names what that kind of level lacks, such
		// as the car's Snow child one level deep.
		Check (UnlockAll + "click Play;" + level + ";click PlayBtn", "Jeep;" + shown, hidden);
	}

	[Fact]
	public void TimeRunningOutFailsTheLevel ()
	{
		// A wait counts 16 frames per second; after 100 seconds the level still runs, and after
		// 153 it is expected to have failed.
		Check (Level1 + "wait 100", "TimeLeft: 49;PlayPanel", "LevelFailPanel");
		Check (Level1 + "wait 153", "TimeLeft: 0;LevelFailPanel;  FailNext;Unity Ads: video shown;Ads_Icons1;Ads_Icons2", "PlayPanel;LevelCompletePanel");
	}

	[Fact]
	public void TriggersOnTheRoad ()
	{
		// The CheckPoint is expected to be gone after the first enter, so the second enter only
		// prints a note on standard error.
		Check (Level1 + "enter CheckPoint;enter CheckPoint", "TimeLeft: 189", "CheckPoint");
		Check (Level1 + "enter LandSlidingAlert;enter Turn", "LandSlidingAlertText;TurnText");
		Check (Level1 + "enter LandSlidingAlert;enter Turn;wait 2.5", "LandSlidingAlertText", "TurnText");
		Check (Level1 + "enter LandSlidingAlert;enter Turn;wait 3", "PlayPanel", "LandSlidingAlertText;TurnText");
		Check (Level1 + "enter LandSliding;enter LandSliding2;enter LandSliding3", "StoneA;Stone2A;Stone3A");
		Check (Level1 + "enter BaseCollider;wait 2", "LevelFailPanel;Ads_Icons1", "PlayPanel");
	}

	[Fact]
	public void FinishCompletesTheLevelAndStopsTheCountdown ()
	{
		// Two seconds after Finish the complete panel is not yet expected; after 200 seconds it
		// is.
		Check (Level1 + "enter Finish;wait 2", "PlayPanel", "LevelCompletePanel;Finish");
		Check (Level1 + "enter Finish;wait 200", "LevelCompletePanel;  CompleteNext;Unity Ads: video shown;Ads_Icons1;Ads_Icons2", "PlayPanel;LevelFailPanel");
	}

	[Fact]
	public void NextOpensTheLevelsPanelWithTheBanner ()
	{
		var lines = Check (Level1 + "enter Finish;wait 3;click CompleteNext", "  LevelsPanel;    Level2", "  MainMenuPanel;Ads_Icons1;LevelCompletePanel");
		// Counted over the whole run's output, menu loads before and after the level included.
		Assert.Equal (3, lines.Count (line => line == "AdMob Banner banner shown"));
		Check (Level1 + "enter BaseCollider;wait 2;click FailNext", "  LevelsPanel;    Level2 (disabled)", "  MainMenuPanel;LevelFailPanel");
	}

	[Fact]
	public void FreeModeHasItsEnvironmentAndNoCountdown ()
	{
		// "TimeLeft: " is an empty Text, so free mode is expected to show no countdown and not to
		// fail.
		Check (UnlockAll + "click FreeMode;click GreenFogEnvironment;click PlayBtn;wait 200", "GreenTerrain(Clone);Road1;fog: on;TimeLeft: ;PlayPanel", "Terrain(Clone);LevelFailPanel");
		Check (UnlockAll + "click FreeMode;click SnowEnvironment;click PlayBtn;wait 200", "SnowTerrain(Clone);Road2;skybox: Sky;TimeLeft: ;PlayPanel", "Road1;WaterFall;LevelFailPanel");
	}

	[Fact]
	public void SoundChoiceIsKeptAcrossLoads ()
	{
		Check ("click Settings;click Sound;click Sound", "mixer: Music -80;mixer: Music 0;    SpeakerOn", "    SpeakerOff");
		var lines = Check ("click Settings;click Sound;click SettingBack;" + Level1 + "enter BaseCollider;wait 2;click FailNext;click LevelsBack;click Settings",
			"    SpeakerOff", "    SpeakerOn");
		// The muted level is expected to be set twice over the run, not only by the click.
		Assert.Equal (2, lines.Count (line => line == "mixer: Music -80"));
	}

	[Fact]
	public void QuitAndEscape ()
	{
		Check ("key Escape", "  ExitPanel");
		// Once Yes quits, the game stops reading, so show prints nothing.
		Assert.DoesNotContain ("MainMenu", Play ("click Quit;click Yes;show").Split ('\n'));
	}

	[Fact]
	public void StoreLinksAndAdIconsOpenTheirAddresses ()
	{
		// Each opened address is an "open: " line, matched regardless of order.
		Check ("click MoreGames;click RateUs;click AdGame;click AdIcon1A;wait 3;click AdIcon1B;click Settings;click AdIcon2B;click AdIcon3B",
			"open: https://play.google.com/store/apps/developer?id=Dalmelio%20Studio%20Games&hl=en;" +
			"open: market://details?id=com.dalmelio.mountain.jeeps.driving.free;" +
			"open: https://play.google.com/store/apps/details?id=com.dalmelio.animal.transport.truck.game;" +
			"open: https://play.google.com/store/apps/details?id=com.dalmelio.water.park.stuntman.game.free&referrer=utm_source=mountain_jeep;" +
			"open: https://play.google.com/store/apps/details?id=com.dalmelio.indian.truck.game.free&referrer=utm_source=mountain_jeep;" +
			"open: https://play.google.com/store/apps/details?id=com.dalmelio.stuntman.bike.game.free&referrer=utm_source=mountain_jeep;" +
			"  AdIcon2B;  AdIcon3B", "  AdIcon2A;  AdIcon3A");
	}

	[Fact]
	public void UnlockAllOpensEverythingOnThe31stTap ()
	{
		Check (Repeat ("click UnlockAll", 30) + ";click Play", "    Level2 (disabled)");
		Check (UnlockAll + "click Play;click NextLevelbtn", "    Level15", "      LockImage;    Level15 (disabled)");
		Check (UnlockAll + Level1 + "enter BaseCollider;wait 2;click FailNext;click NextLevelbtn", "    Level15", "      LockImage;    Level15 (disabled)");
		Check (UnlockAll + "click Play;click Level1;click NextJeep;click NextJeep", "HummerYellow;  PlayBtn", "  LockImageForCar");
	}

	[Fact]
	public void AdsShowAsAsked ()
	{
		const string ads = "send Ads_Manager ShowInterstitial;send Ads_Manager ShowInterstitial;send Ads_Manager ShowRewardBasedVideo;send Ads_Manager ShowRewardBasedVideo;" +
			"send Ads_Manager Show_Unity;send Ads_Manager ShowUnityRewardedVideoAd;send Ads_Manager Show_Unity_Admob;" +
			"send Ads_Manager ShowLargeAdmobBanner;send Ads_Manager HideLargeAdmobBanner;send Ads_Manager DestroyLargeBanner;" +
			"send Ads_Manager HideSmallAdmobBanner;send Ads_Manager DestroySmallBanner";
		// The whole output is compared, so order matters; the first three banner lines come from
		// loading the menu, before any command.
		Assert.Equal ("AdMob Banner banner hidden\nAdMob MediumRectangle banner hidden\nAdMob Banner banner shown\n" +
			"AdMob interstitial shown\nAdMob interstitial shown\nAdMob rewarded video shown\nAdMob rewarded video shown\n" +
			"Unity Ads: video shown\nUnity Ads: rewardedVideo shown\nUnity Ads: video shown\n" +
			"AdMob MediumRectangle banner shown\nAdMob MediumRectangle banner hidden\nAdMob MediumRectangle banner destroyed\n" +
			"AdMob Banner banner hidden\nAdMob Banner banner destroyed\n", Play (ads));
		Assert.EndsWith ("shown\nAdMob interstitial shown\n", Play ("send Ads_Manager Show_Unity_Admob", "MainMenu no-unity-ads"));
		Assert.EndsWith ("shown\nAdMob interstitial shown\nAdMob interstitial shown\n", Play ("send Ads_Manager ShowInterstitial;send Ads_Manager ShowInterstitial", "MainMenu ad-click"));
		// Offline, nothing at all is expected on standard output, not even the menu's banner
		// lines.
		Assert.Equal ("", Play ("send Ads_Manager ShowInterstitial;send Ads_Manager Show_Unity_Admob;send Ads_Manager Show_Unity;send Ads_Manager ShowRewardBasedVideo;" +
			"send Ads_Manager DestroySmallBanner;send Ads_Manager DestroyLargeBanner", "MainMenu offline"));
	}

	[Fact]
	public void TimeBonusCountsDownAndIsTakenByThePlayer ()
	{
		// Starts the TimeBonus scene directly, with `hidden` left empty.
		Check ("wait 1", "TimeText: 49;TimeBonus", "", "TimeBonus");
		Check ("wait 60", "TimeText: 0", "", "TimeBonus");
		Check ("wait 3;enter TimeBonus;wait 2", "Player;TimeText: 75", "TimeBonus", "TimeBonus");
	}
}
