/*
 * Drives the menu scene: Program.Start opens it, Run presses MM_Manager handlers or keys, and the
 * checks read the MM_Manager exposed as Menu, saved prefs, the Output log, Engine.quit and
 * Application.loadedLevel. Prefs are seeded before Start because the menu reads them when it
 * opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithTheSavedProgressAndAddsACompletedLevelsCoinsOnce()
	{
		PlayerPrefs.SetInt("lives", 5);
		PlayerPrefs.SetInt("totalcoins", 100);
		PlayerPrefs.SetInt("coins", 10);
		PlayerPrefs.SetInt("levels", 2);
		PlayerPrefs.SetInt("bike", 1);
		PlayerPrefs.SetString("Control", "tilt");
		// lvlcomplete with 10 earned coins adds them to the total of 100, giving 110. With levels
		// 2 the first three level buttons are enabled.
		GameManager.lvlcomplete = true;
		Program.Start();
		Assert.Equal("5", Menu.totalstars.text);
		Assert.Equal("110 $", Menu.coinsmenu.text);
		Assert.Equal(new[] { true, true, true, false }, Menu.Levels.Take(4).Select(l => l.GetComponent<Button>().interactable));
		Assert.True(Menu.tiltimg.activeSelf);
		Assert.False(Menu.steeringimg.activeSelf);
		Assert.True(Menu.CarNames[1].activeSelf);
		Assert.False(Menu.CarNames[0].activeSelf);
		// Loading the menu again and running a frame keeps 110, so the coins are added only once.
		Engine.Load(1);
		Engine.Frame();
		Assert.Equal(110, Pref("totalcoins"));
	}

	[Fact]
	public void NavigationButtonsOpenAndCloseThePanels()
	{
		PlayerPrefs.SetInt("levels", 3);
		Program.Start();
		Run("MM_Manager.MM_Buttons play");
		Assert.True(Menu.selection_panel.activeSelf && Menu.Bikes[0].activeSelf && Menu.playbutton.activeSelf);
		Assert.False(Menu.Mainmenu_panel.activeSelf);
		Run("MM_Manager.MM_Buttons selectionplay", "MM_Manager.MM_Buttons levelsback");
		Assert.True(Menu.selection_panel.activeSelf && Menu.rainyenvironment.activeSelf);
		Assert.False(Menu.levels_panel.activeSelf);
		Run("MM_Manager.MM_Buttons selectionback");
		Assert.True(Menu.Mainmenu_panel.activeSelf);
		Assert.False(Menu.selection_panel.activeSelf || Menu.Bikes[0].activeSelf);
		Run("MM_Manager.MM_Buttons setting");
		Assert.True(Menu.settingpanel.activeSelf);
		Run("MM_Manager.MM_Buttons settingback", "MM_Manager.MM_Buttons dailyreward");
		Assert.False(Menu.settingpanel.activeSelf);
		Assert.True(Menu.dailyreward_panel.activeSelf);
		// Rate-us and more both open the same store page, so that URL is counted twice.
		Run("MM_Manager.MM_Buttons rateus", "MM_Manager.MM_Buttons more", "MM_Manager.MM_Buttons share");
		Assert.Equal(2, Said("OpenURL: https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.game"));
		Assert.Contains("Share: Offroad Jeep Driving Game", Output);
		// The quit panel and its ad follow after 0.2 seconds. No keeps the game running, and yes
		// sets Engine.quit.
		Run("MM_Manager.MM_Buttons quit", "wait 0.2");
		Assert.True(Menu.quit_panel.activeSelf);
		Assert.Contains("AdsManager: showHeyzap", Output);
		Run("MM_Manager.MM_Buttons no");
		Assert.True(Menu.Mainmenu_panel.activeSelf);
		Assert.False(Engine.quit);
		Run("MM_Manager.MM_Buttons yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeOpensTheQuitPanelOnlyFromTheMainMenuAndGoesBack()
	{
		Program.Start();
		// Escape toggles between the main menu and the quit panel, but on the selection panel it
		// does nothing.
		Run("key Escape");
		Assert.True(Menu.quit_panel.activeSelf);
		Assert.False(Menu.Mainmenu_panel.activeSelf);
		Run("key Escape");
		Assert.True(Menu.Mainmenu_panel.activeSelf);
		Run("MM_Manager.MM_Buttons play", "key Escape");
		Assert.True(Menu.selection_panel.activeSelf);
		Assert.False(Menu.quit_panel.activeSelf);
	}

	[Fact]
	public void SoundButtonMutesThenUnmutes()
	{
		Program.Start();
		// Sound 2 goes with pausing the listener and the off image, and 3 goes with unpausing it.
		Run("MM_Manager.MM_Buttons sound");
		Assert.Equal(2, Pref("Sound"));
		Assert.True(AudioListener.pause && Menu.soundoffimag.activeSelf);
		Assert.False(Menu.soundonimg.activeSelf);
		Run("MM_Manager.MM_Buttons sound");
		Assert.Equal(3, Pref("Sound"));
		Assert.False(AudioListener.pause || Menu.soundoffimag.activeSelf);
	}

	[Fact]
	public void ControlSettingIsSavedAndShown()
	{
		Program.Start();
		// The last choice wins: arrow is saved, and only its image is shown.
		Run("MM_Manager.Controlsetting steering", "MM_Manager.Controlsetting arrow");
		Assert.Equal("arrow", PlayerPrefs.GetString("Control"));
		Assert.True(Menu.arrowing.activeSelf);
		Assert.False(Menu.steeringimg.activeSelf || Menu.tiltimg.activeSelf);
	}

	[Fact]
	public void NextAndPreviousShowEachVehicleWithItsStatsPriceAndButton()
	{
		PlayerPrefs.SetInt("unlock2", 1);
		Program.Start();
		// Bike 1 is not owned, so the buy button shows along with its stats. Bike 2 is owned
		// through unlock2, so the play button shows instead.
		Run("MM_Manager.MM_Buttons play", "MM_Manager.Next");
		Assert.Equal(1, Pref("bike"));
		Assert.True(Menu.Bikes[1].activeSelf && Menu.CarNames[1].activeSelf && Menu.buybutton.activeSelf);
		Assert.False(Menu.Bikes[0].activeSelf || Menu.playbutton.activeSelf);
		Assert.Equal(new[] { 30f, 38f, 34f }, new[] { Menu.speedslider.value, Menu.handlerslider.value, Menu.brakesslider.value });
		Run("MM_Manager.Next");
		Assert.True(Menu.playbutton.activeSelf);
		Assert.False(Menu.buybutton.activeSelf);
		// Going back three times from 2 goes 1, 0, then wraps to 4. Next from 4 wraps to 0, which
		// is free and shows its own stats.
		Run("MM_Manager.Previous", "MM_Manager.Previous", "MM_Manager.Previous");
		Assert.Equal(4, MM_Manager.CurrentBike);
		Assert.True(Menu.buybutton.activeSelf);
		Run("MM_Manager.Next");
		Assert.Equal(0, MM_Manager.CurrentBike);
		Assert.Equal(new[] { 15f, 19f, 17f }, new[] { Menu.speedslider.value, Menu.handlerslider.value, Menu.brakesslider.value });
		Assert.Equal("0 $", Menu.vehicleprice.text);
	}

	[Theory]
	[InlineData(1, 100000, null)]
	[InlineData(2, 200000, "ACHIEVEMENT_ID_CAR_2")]
	[InlineData(3, 300000, "ACHIEVEMENT_ID_CAR_3")]
	[InlineData(4, 500000, "ACHIEVEMENT_ID_CAR_4")]
	public void AVehicleCostsItsShownPriceAndNotACoinLess(int bike, int price, string achievement)
	{
		// One coin short opens the no-coins dialog and keeps the coins. Closing it opens the
		// get-coins dialog.
		PlayerPrefs.SetInt("totalcoins", price - 1);
		Program.Start();
		Run("MM_Manager.MM_Buttons play");
		for (int i = 0; i < bike; i++)
		{
			Run("MM_Manager.Next");
		}
		Assert.Equal(price + " $", Menu.vehicleprice.text);
		Run("MM_Manager.PurchasBike");
		Assert.True(Menu.nocoins.activeSelf);
		Assert.Equal(price - 1, Pref("totalcoins"));
		Run("MM_Manager.close_nocoinsdialog");
		Assert.False(Menu.nocoins.activeSelf);
		Assert.True(Menu.getcoinsdialog.activeSelf);
		PlayerPrefs.SetInt("totalcoins", price);
		// An exact price leaves 0 coins, unlocks the bike, sets car to 1 and shows play. Only
		// bikes 2 to 4 unlock an achievement.
		Run("MM_Manager.PurchasBike");
		Assert.Equal(0, Pref("totalcoins"));
		Assert.Equal(1, Pref("unlock" + bike));
		Assert.Equal(1, Pref("car"));
		Assert.True(Menu.playbutton.activeSelf);
		Assert.Equal(achievement != null, playServicesScript.unlocked.Contains(achievement ?? ""));
	}

	[Fact]
	public void AChosenLevelLoadsFourSecondsOfGameTimeAfterTheUnlockAllDialogCloses()
	{
		Program.Start();
		// With no saved progress, choosing level 3 shows the unlock-all dialog and the loading
		// panel and sets timeScale to 1E-05.
		Run("MM_Manager.MM_Buttons play", "MM_Manager.MM_Buttons selectionplay", "MM_Manager.levelSelection_btn 3");
		Assert.True(Menu.unlockalllevelsdialog.activeSelf && Menu.loading_panel.activeSelf);
		Assert.Equal(1E-05f, Time.timeScale);
		// Ten seconds pass with the dialog still open and nothing loads, so the load waits for the
		// dialog to close.
		Run("wait 10");
		Assert.Equal(1, Application.loadedLevel);
		// The load comes between 3.9 and 4.1 seconds after closing. It opens scene 2 with
		// lvlnumber 3 and shows level3.
		Run("MM_Manager.closeunlockalllevels", "wait 3.9");
		Assert.Equal(1, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(3, MM_Manager.lvlnumber);
		Assert.True(Shown("level3"));
	}

	[Theory]
	[InlineData(5, 1)]
	[InlineData(10, 2)]
	[InlineData(15, 3)]
	[InlineData(20, 4)]
	public void LevelGatesNeedEnoughOwnedVehicles(int level, int cars)
	{
		// Levels 5, 10, 15 and 20 need 1 to 4 owned vehicles. One fewer shows the alert and no
		// loading.
		PlayerPrefs.SetInt("levels", 29);
		PlayerPrefs.SetInt("car", cars - 1);
		Program.Start();
		Run("MM_Manager.MM_Buttons play", "MM_Manager.MM_Buttons selectionplay", "MM_Manager.levelSelection_btn " + level);
		Assert.True(Menu.unlockalert.activeSelf);
		Assert.False(Menu.loading_panel.activeSelf);
		// Closing the alert goes back to the selection panel on Bikes[0].
		Run("MM_Manager.close_unlockalert", "wait 4");
		Assert.True(Menu.selection_panel.activeSelf && Menu.Bikes[0].activeSelf);
		Assert.False(Menu.levels_panel.activeSelf || Menu.unlockalert.activeSelf);
		PlayerPrefs.SetInt("car", cars);
		// With enough vehicles, the same button loads scene 2 within four seconds.
		Run("MM_Manager.levelSelection_btn " + level, "wait 4");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelListScrollsToTheSavedLevelWhenFirstShown()
	{
		PlayerPrefs.SetInt("levels", 10);
		Program.Start();
		Scrollbar list = Menu.levels_panel.transform.GetChild(1).GetComponent<Scrollbar>();
		// The scrollbar stays at 0 until the level list is first shown. Then, with levels 10, it
		// moves to the saved level.
		Assert.Equal(0f, list.value);
		Run("MM_Manager.MM_Buttons play", "MM_Manager.MM_Buttons selectionplay");
		Assert.Equal(0.3569238f, list.value);
	}

	[Fact]
	public void RewardedVideosAskTheAdLayerAndGrantNothing()
	{
		Program.Start();
		// Each video handler sets its flag and asks the ad layer. The sum checks that neither
		// coins nor lives were granted.
		Run("MM_Manager.videoforcoins", "MM_Manager.videoforstar", "MM_Manager.admobrewardedvideo", "MM_Manager.watchrewarded");
		Assert.True(MM_Manager.iscoinsreward && MM_Manager.isstarreward && MM_Manager.rewardcoins_bool);
		Assert.Equal(2, Said("AdsManager: showRewardedUnityorAplovin"));
		Assert.Contains("AdsManager: ShowRewardBasedVideo", Output);
		Assert.Equal(0, Pref("totalcoins") + Pref("lives"));
	}

	[Fact]
	public void MenuAdsStartAtLevelThreeAndStopOnceAdsAreRemoved()
	{
		PlayerPrefs.SetInt("levels", 2);
		Program.Start();
		// With levels 2, picking a level shows no ad.
		Run("MM_Manager.MM_Buttons play", "MM_Manager.MM_Buttons selectionplay", "wait 1", "MM_Manager.levelSelection_btn 1");
		Assert.True(Menu.unlockallcarsdialog.activeSelf);
		Assert.DoesNotContain("AdsManager: show", Output);
		PlayerPrefs.SetInt("levels", 3);
		// From levels 3, picking a level shows an interstitial and a banner.
		Run("MM_Manager.levelSelection_btn 1");
		Assert.Contains("AdsManager: ShowInterstitail", Output);
		Assert.Contains("AdsManager: showBanner", Output);
		PlayerPrefs.SetInt("Removeads", 1);
		// Once Removeads is 1, the count of ad lines stays unchanged.
		int shown = Said("AdsManager: show");
		Run("MM_Manager.levelSelection_btn 1", "MM_Manager.MM_Buttons selectionplay");
		Assert.Equal(shown, Said("AdsManager: show"));
	}

	[Fact]
	public void DialogClosersHideTheirDialogs()
	{
		Program.Start();
		Run("MM_Manager.opencloseinapp");
		Assert.True(Menu.inappspanel.activeSelf);
		// Each "select" step is followed by a closer, and all three buttons end hidden, with
		// inappbool set.
		Run("select removeadsbtn", "MM_Manager.closeerror", "select unlockallcars1", "MM_Manager.closeinapppenal",
			"select unlockallcars2", "MM_Manager.closesorrypanle");
		Assert.False(Menu.removeadsbtn.activeSelf || Menu.unlockallcars1.activeSelf || Menu.unlockallcars2.activeSelf);
		Assert.True(MM_Manager.inappbool);
		Run("MM_Manager.showunlockcardialog", "MM_Manager.closeunlockallcars", "MM_Manager.opencloseinapp");
		Assert.False(Menu.unlockallcarsdialog.activeSelf || Menu.inappspanel.activeSelf);
		// Closing get-coins hides it even when no-coins was already closed.
		Run("MM_Manager.close_nocoinsdialog", "MM_Manager.closegetcoins");
		Assert.False(Menu.getcoinsdialog.activeSelf);
	}

	[Fact]
	public void BoughtChunksUnlockTheirLevelsAtStart()
	{
		// Buying the second five enables levels 6 to 10 beside level 1, and level 11 stays locked.
		PlayerPrefs.SetInt("secondfive", 1);
		Program.Start();
		Assert.Equal(new[] { true, false, false, false, false, true, true, true, true, true, false },
			Menu.Levels.Take(11).Select(l => l.GetComponent<Button>().interactable));
	}
}
