/*
 * Drives the menu the way a player would: each test sets the saved game through PlayerPrefs, loads
 * the scene with MenuScene.load, touches visible buttons by frame name and checks the labels left
 * on screen. Progress, coins and the selected environment live in statics and in the in-memory
 * PlayerPrefs, which all tests share, so each test begins by writing its own saved game and the
 * tests run one after another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests of the launch and of each screen, through the menu scene as the example loads it, then
/// the daily reward rules.
/// The game keeps its state in statics, so the tests run one at a time.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// Same format as ProgressManager's day format, so checkDailyReward compares equal strings.
	/// </summary>
	private static readonly string TODAY = DateTime.Today.ToString("yyyy-MM-dd");
	private static readonly string YESTERDAY = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
	
	#region helpers
	/// <summary>
	/// Sets the saved game through PlayerPrefs, as a fresh start of the game finds it.
	/// </summary>
	private static void saveGame(int coins, int rewardCounter, string lastRewardDay, bool secondUnlocked = false)
	{
		// These keys match ProgressManager.load; environment0 is left out because load always
		// treats the first environment as unlocked.
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("rewardCounter", rewardCounter);
		PlayerPrefs.SetString("lastRewardDay", lastRewardDay);
		PlayerPrefs.SetInt("environment1", secondUnlocked ? 1 : 0);
		PlayerPrefs.SetInt("environment2", 0);
		PlayerPrefs.SetInt("environment3", 0);
		// A test that picks an environment leaves this static set, so it is reset here.
		CustomEnvironment._type = 0;
	}
	
	/// <summary>
	/// Text widgets give their text and sprites their file name; a widget with neither gives null.
	/// </summary>
	private static string[] visible(MenuLogic menuLogic)
	{
		return MenuScene.visibleWidgets(menuLogic).Select(MenuScene.label).ToArray();
	}
	
	/// <summary>
	/// Touches the visible button with that frame (the nth, where several share it).
	/// </summary>
	private static void touch(MenuLogic menuLogic, string file, int nth = 0)
	{
		// Buttons come in creation order; ElementAt throws when fewer buttons share the frame,
		// which fails the test.
		MenuScene.visibleWidgets(menuLogic).OfType<UIButton>().Where(button => button.fileName == file).ElementAt(nth).touch();
	}
	
	/// <summary>
	/// What the action printed, such as the OpenURL lines.
	/// </summary>
	private static string printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// Restored in finally so a failing action doesn't leave the console captured for later
			// tests.
			Console.SetOut(console);
		}
		return output.ToString();
	}
	
	/// <summary>
	/// Launches on a day already rewarded, opens the picker and moves it on to the second environment.
	/// </summary>
	private static MenuLogic pickSecondEnvironment(int coins, bool secondUnlocked = false)
	{
		// With today as the last reward day no reward is given, so the launch opens the main menu.
		saveGame(coins, 0, TODAY, secondUnlocked);
		MenuLogic menuLogic = MenuScene.load();
		touch(menuLogic, "btn_play.png");
		// The second button with the arrow frame; the tests show it moves the picker from the
		// first environment to the second.
		touch(menuLogic, "btn_arrow_select_moto.png", 1);
		return menuLogic;
	}
	
	private static UIObject firstShown(MenuLogic menuLogic, string label)
	{
		return MenuScene.visibleWidgets(menuLogic).First(widget => MenuScene.label(widget) == label);
	}
	
	private static bool mainMenuShown(MenuLogic menuLogic)
	{
		string[] shown = visible(menuLogic);
		return shown.Contains("btn_play.png") && shown.Contains("btn_credits.png") && shown.Contains("btn_more.png");
	}
	#endregion
	
	[Fact]
	public void launchGivesTheDailyRewardOnceADay()
	{
		// An empty last reward day matches neither today nor yesterday, so the streak starts at
		// day 1: 0 + 100 coins.
		saveGame(0, 0, "");
		MenuLogic menuLogic = MenuScene.load();
		Assert.Contains("DAILY REWARD", visible(menuLogic));
		Assert.False(mainMenuShown(menuLogic));
		Assert.Equal(100, ProgressManager._coins);
		Assert.Equal(100, PlayerPrefs.GetInt("coins", 0));
		
		// Second launch on the same day: the saved day equals today, so no reward and the main
		// menu opens.
		menuLogic = MenuScene.load();
		Assert.True(mainMenuShown(menuLogic));
		Assert.DoesNotContain("DAILY REWARD", visible(menuLogic));
		Assert.Equal(100, ProgressManager._coins);
	}
	
	[Fact]
	public void mainMenuOpensPickerCreditsAndStudioPage()
	{
		saveGame(0, 0, TODAY);
		// Set beforehand so the check after opening the picker shows that the picker clears it.
		ProgressManager._helpViewed = true;
		MenuLogic menuLogic = MenuScene.load();
		// Console.WriteLine adds the newline at the end.
		Assert.Equal("OpenURL http://studio.example/?utm_source=Android&utm_medium=Reskin\n", printed(() => touch(menuLogic, "btn_more.png")));
		
		touch(menuLogic, "btn_play.png");
		Assert.Contains("CHOOSE YOUR\nENVIRONMENT", visible(menuLogic));
		Assert.False(mainMenuShown(menuLogic));
		Assert.False(ProgressManager._helpViewed);
		
		touch(menuLogic, "btn_back.png");
		touch(menuLogic, "btn_credits.png");
		Assert.Contains("CREDITS", visible(menuLogic));
		Assert.False(mainMenuShown(menuLogic));
	}
	
	[Fact]
	public void creditsOpenTheirPagesAndGoBack()
	{
		saveGame(0, 0, TODAY);
		MenuLogic menuLogic = MenuScene.load();
		touch(menuLogic, "btn_credits.png");
		Assert.Equal("OpenURL http://studio.example/?utm_source=Android&utm_medium=Reskin\n"
			+ "OpenURL http://publisher.example/?utm_source=Android&utm_medium=Reskin\n",
			printed(() => { touch(menuLogic, "btn_fs.png"); touch(menuLogic, "sylelia_btn.png"); }));
		
		touch(menuLogic, "btn_back.png");
		Assert.True(mainMenuShown(menuLogic));
		Assert.DoesNotContain("CREDITS", visible(menuLogic));
	}
	
	[Fact]
	public void dailyRewardShowsTheStreakAndLeadsToThePicker()
	{
		// Yesterday's reward with counter 1 moves the streak to counter 2, the third day.
		saveGame(0, 1, YESTERDAY);
		MenuLogic menuLogic = MenuScene.load();
		string[] shown = visible(menuLogic);
		Assert.Equal(new[] { "menu_ach_1.png", "menu_ach_1.png", "menu_ach_2.png", "menu_ach_1.png", "menu_ach_1.png" },
			shown.Where(file => file != null && file.StartsWith("menu_ach_")));
		Assert.Equal(new[] { "rew_2.png", "rew_2.png", "rew_2.png", "rew_1.png", "rew_1.png" },
			shown.Where(file => file != null && file.StartsWith("rew_")));
		// Scrolled to -720: the first card sits after the 160-pixel spacer and 40 pixels of spacing.
		UIObject firstCard = firstShown(menuLogic, "menu_ach_1.png");
		Assert.Equal(-720 + 160 + 40, firstCard.position.x);
		
		touch(menuLogic, "btn_next.png");
		Assert.Contains("CHOOSE YOUR\nENVIRONMENT", visible(menuLogic));
		Assert.DoesNotContain("DAILY REWARD", visible(menuLogic));
	}
	
	[Fact]
	public void pickerSlidesWrapsAndLocks()
	{
		// With 0 coins the second environment, costing 500, stays locked.
		MenuLogic menuLogic = pickSecondEnvironment(0);
		string[] shown = visible(menuLogic);
		Assert.Equal(1, CustomEnvironment._type);
		Assert.Contains("padlock.png", shown);
		Assert.Contains("COST: 500", shown);
		Assert.Contains("btn_buy.png", shown);
		Assert.DoesNotContain("btn_next.png", shown);
		
		touch(menuLogic, "btn_arrow_select_moto.png", 0);
		touch(menuLogic, "btn_arrow_select_moto.png", 0);
		Assert.Equal(3, CustomEnvironment._type);
		UIObject fourth = firstShown(menuLogic, "env_img_1.png");
		// Positioned within a screen 800 pixels wide, the centre is at 400.
		Assert.Equal(Screen.width / 2, fourth.position.x);
	}
	
	[Fact]
	public void buyingUnlocksOnlyWithEnoughCoins()
	{
		// 600 covers the cost of 500, leaving 100.
		MenuLogic menuLogic = pickSecondEnvironment(600);
		touch(menuLogic, "btn_buy.png");
		Assert.Equal(100, ProgressManager._coins);
		Assert.Contains("COINS: 100", visible(menuLogic));
		Assert.Contains("btn_next.png", visible(menuLogic));
		Assert.DoesNotContain("padlock.png", visible(menuLogic));
		
		// buyEnvironment saved the unlock, so reloading reads it back through
		// ProgressManager.load.
		MenuScene.load();
		Assert.True(ProgressManager.getEnvironmentUnlockedStatus(1));
		
		// saveGame locks the second environment again; 400 is short of 500, so nothing is paid and
		// the daily reward layer opens.
		menuLogic = pickSecondEnvironment(400);
		touch(menuLogic, "btn_buy.png");
		Assert.Equal(400, ProgressManager._coins);
		Assert.False(ProgressManager.getEnvironmentUnlockedStatus(1));
		Assert.Contains("DAILY REWARD", visible(menuLogic));
	}
	
	[Fact]
	public void pickerBackRestoresTheSelectionAndGoLeavesTheMenu()
	{
		// The second environment starts unlocked, so the picker offers the go button on it.
		MenuLogic menuLogic = pickSecondEnvironment(0, true);
		touch(menuLogic, "btn_back.png");
		touch(menuLogic, "btn_play.png");
		touch(menuLogic, "btn_arrow_select_moto.png", 1);
		Assert.Equal(2, CustomEnvironment._type);
		touch(menuLogic, "btn_back.png");
		Assert.True(mainMenuShown(menuLogic));
		Assert.True(menuLogic._bikes[0].activeSelf);
		// Back returns the selection to the environment chosen before the picker was opened again.
		Assert.Equal(1, CustomEnvironment._type);
		Assert.Equal(1, menuLogic.currentSelectedEnvironmentIndex);
		
		touch(menuLogic, "btn_play.png");
		Assert.False(menuLogic._bikes[0].activeSelf);
		touch(menuLogic, "btn_next.png");
		Assert.False(menuLogic.isMainMenu);
		Assert.False(menuLogic._bikes[0].activeSelf);
		// Leaving the menu hides every widget but one with no label.
		Assert.Equal(new string[] { null }, visible(menuLogic));
	}
	
	[Fact]
	public void dailyRewardStreakRules()
	{
		// Counter 2 with today already rewarded: nothing changes.
		saveGame(0, 2, TODAY);
		ProgressManager.load();
		Assert.False(ProgressManager.checkDailyReward(DateTime.Today));
		Assert.Equal(2, ProgressManager._rewardCounter);
		Assert.Equal(0, ProgressManager._coins);
		
		// Each reward writes its day to PlayerPrefs, so the next day counts as after yesterday:
		// counter 3 pays 400.
		Assert.True(ProgressManager.checkDailyReward(DateTime.Today.AddDays(1)));
		Assert.Equal(3, ProgressManager._rewardCounter);
		Assert.Equal(400, ProgressManager._coins);
		
		Assert.True(ProgressManager.checkDailyReward(DateTime.Today.AddDays(2)));
		// Counter 4 pays 500, then stays at 4, the last index of the five rewards, and pays 500
		// again: 1400.
		Assert.True(ProgressManager.checkDailyReward(DateTime.Today.AddDays(3)));
		Assert.Equal(4, ProgressManager._rewardCounter);
		Assert.Equal(400 + 500 + 500, ProgressManager._coins);
		
		// Day 5 follows day 3, a gap, so the counter goes back to 0 and pays 100.
		Assert.True(ProgressManager.checkDailyReward(DateTime.Today.AddDays(5)));
		Assert.Equal(0, ProgressManager._rewardCounter);
		Assert.Equal(1400 + 100, ProgressManager._coins);
	}
}
