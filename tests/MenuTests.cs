/*
 * Drives the setup scene's menus: music started from the saved choice, screen changes, player
 * lists, option switches, dice choice, starting a game, calls to the activity and the circling
 * menu camera. Saved settings are checked both in PlayerPrefs and in how the menus start after
 * Reopen builds the setup scene again.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	// Through a game and back, so that the Setup scene is built anew.
	static void Reopen()
	{
		Run("click ButtonMessage GotoPlay", "frames 1", "click GameMessage MenuButtonEvent", "frames 1");
	}

	[Fact]
	public void BootPlaysTheSavedMusicKeepsOneAudioManagerAndOpensSetup()
	{
		// The second boot lets BGM be set before the frames that start the scenes, so the saved
		// value is read at start.
		Host.Boot();
		PlayerPrefs.SetInt("BGM", 1);
		Run("frames 2");
		Assert.True(Active("ButtonMessage"));
		Assert.True(Music().isPlaying);
		Assert.Equal("Music2", Music().clip.name);
		Reopen();
		// Coming back to setup still leaves only one AudioManager in the scene.
		Assert.Single(Engine.objects, g => g.name == "AudioManager");
		Assert.True(Music().isPlaying);

		Host.Boot();
		// -1 is the value MusicOff saves, so the music must not start.
		PlayerPrefs.SetInt("BGM", -1);
		Run("frames 2");
		Assert.False(Music().isPlaying);
	}

	[Fact]
	public void MenuScreensOpenAndBackButtonsAndEscapeBringTheMainMenuBack()
	{
		Run("click ButtonMessage PlayGame");
		Assert.True(Active("PlayGame") && Active("ChessModels") && !Active("MainMenu"));
		// Escape takes effect only when a frame runs.
		Run("key Escape", "frames 1");
		Assert.True(Active("MainMenu") && !Active("PlayGame") && !Active("ChessModels"));
		Run("click ButtonMessage Option");
		Assert.True(Active("Option") && !Active("MainMenu"));
		Run("click ButtonMessage Back2MenuView");
		Assert.True(Active("MainMenu") && !Active("Option"));
		Run("click ButtonMessage ChooseDice", "key Escape", "frames 1");
		Assert.True(Active("MainMenu") && !Active("ChooseDice") && !Active("DiceModels"));
	}

	[Fact]
	public void PopupListsSetThePlayersAndBlueStartsOnTheSavedChoice()
	{
		Run("click ButtonMessage PlayGame", "pick RedList CPU", "pick GreenList Human", "pick BlueList CPU");
		setup players = Find<setup>("setup");
		// Human is stored as 1 and CPU as 2, in the order red, yellow, green, blue; blue's choice
		// is saved as P4Set at once.
		Assert.Equal(new[] { 2, 2, 1, 2 }, new[] { players.p1set, players.p2set, players.p3set, players.p4set });
		Assert.Equal(2, PlayerPrefs.GetInt("P4Set", 0));
		Reopen();
		Run("click ButtonMessage PlayGame");
		// Blue's list starts on its saved choice.
		Assert.Equal("CPU", Find<UIPopupList>("BlueList").value);
	}

	[Fact]
	public void OptionsSwitchTheMusicSaveTheSettingsAndStartTheTogglesSaved()
	{
		Run("click ButtonMessage Option", "click ButtonMessage MusicOff");
		Assert.False(Music().isPlaying);
		Assert.Equal(-1, PlayerPrefs.GetInt("BGM", 0));
		Run("click ButtonMessage MusicTwo");
		Assert.Equal("Music2", Music().clip.name);
		Run("click ButtonMessage MusicOff", "click ButtonMessage SoundOff", "click ButtonMessage AnimationOff", "click ButtonMessage View2D");
		// Each of the three switches is saved as 0 when off, so a sum of 0 means all three are
		// off.
		Assert.Equal(0, PlayerPrefs.GetInt("SoundSwitch", 1) + PlayerPrefs.GetInt("ChessAnimation", 1) + PlayerPrefs.GetInt("ChessView", 1));
		Reopen();
		Run("click ButtonMessage Option");
		Assert.True(Find<UIToggle>("MusicOff").startsActive && Find<UIToggle>("AnimationOff").startsActive);
		Assert.False(Find<UIToggle>("MusicOne").startsActive || Find<UIToggle>("AnimationOn").startsActive);
	}

	[Fact]
	public void DiceTypeIsSavedShownOnTheMenuDieAndItsToggleStartsOn()
	{
		Run("click ButtonMessage ChooseDice", "click ButtonMessage DiceType5");
		// DiceManager later uses this saved number as the index into its dice materials.
		Assert.Equal(5, PlayerPrefs.GetInt("diceType", 0));
		Assert.Equal("Dice5", Find<Renderer>("MenuDie").material.name);
		Reopen();
		Run("click ButtonMessage ChooseDice", "frames 1");
		Assert.True(Find<UIToggle>("DiceToggle5").startsActive);
		Assert.False(Find<UIToggle>("DiceToggle0").startsActive);
		Assert.Equal("Dice5", Find<Renderer>("MenuDie").material.name);
	}

	[Fact]
	public void PlayOpensTheGameWithTheChosenPlayers()
	{
		Run("click ButtonMessage PlayGame", "pick YellowList Off", "pick BlueList Human", "click ButtonMessage GotoPlay", "frames 1");
		// players[1..] leaves out the unused slot 0, giving red, yellow, green and blue in order.
		Assert.Equal(new[] { 1, 0, 0, 1 }, Find<game>("game").players[1..]);
		Assert.True(Active("Red1") && Active("Blue1") && !Active("Yellow1"));
	}

	[Fact]
	public void BannerRateMoreAndQuitReachTheActivity()
	{
		Assert.Contains("EnableBannerAds", MainActivity.calls);
		Run("click ButtonMessage Rate", "click ButtonMessage More");
		// The whole list is compared in order, so no other activity call may have been made.
		Assert.Equal(new[] { "EnableBannerAds", "RateApp", "More" }, MainActivity.calls);
		Run("key Escape", "frames 1");
		Assert.Contains("QuitAppQuery", MainActivity.calls);
		Assert.True(Application.quit);

		Host.Boot();
		// A fresh boot checks the menu's own quit button.
		Run("frames 2", "click ButtonMessage QuitApplication");
		Assert.True(Application.quit);
	}

	[Fact]
	public void MenuCameraCirclesAndKeepsTheScreenAwake()
	{
		Vector3 before = Camera.main.transform.position;
		Run("frames 10");
		Assert.NotEqual(before.x, Camera.main.transform.position.x);
		// The height stays at 60 while x changes.
		Assert.Equal(60f, Camera.main.transform.position.y);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}
}
