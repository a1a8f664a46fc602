/*
 * Drives the gameplay scene through GameTest's helpers. Each test seeds PlayerPrefs, calls Play
 * with a level number, and feeds Run a list of steps: handler names with an argument, touches of
 * named objects, speed settings and waits in seconds. It then checks the GameManager exposed as
 * Game, statics such as Timer_Script.Count and Time.timeScale, saved prefs read through Pref, and
 * logged lines read through Output and Said. Prefs that the level reads when it starts must be set
 * before Play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Counts the three rating stars that are active, so the result runs from 0 to 3.
	/// </summary>
	static int Stars => new[] { Game.star1, Game.star2, Game.star3 }.Count(s => s.activeSelf);

	[Fact]
	public void ALevelStartsWithItsSkyMusicJeepAndTheSavedControls()
	{
		// "tilt" turns on the accelerometer and leaves the steering wheel off, and sposition 2
		// shows the right selector. With it, racebreakobj sits at the left anchor and
		// directionalobj at the right one.
		PlayerPrefs.SetString("Control", "tilt");
		PlayerPrefs.SetInt("sposition", 2);
		PlayerPrefs.SetInt("bike", 2);
		Play(7);
		Assert.Equal("frozen", RenderSettings.skybox.name);
		Assert.False(Game.water.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(new Color(0, 0, 0, 1), Game.steering.color);
		Assert.Equal("track2", Game.gameplayAudiosource.clip.name);
		Assert.True(Game.gameplayAudiosource.isPlaying);
		// With bike 2 the level enables jeeps[2]. Level 7 starts the jeep at child 6 of lvlpos,
		// the level number minus one, and copies both its position and its rotation.
		Transform start = Game.lvlpos.transform.GetChild(6);
		Assert.True(Game.jeeps[2].activeSelf);
		Assert.Equal(start.position, Game.veh.transform.position);
		Assert.Equal(start.rotation, Game.veh.transform.rotation);
		Assert.Same(Game.veh.transform, Game.rcccam.GetComponent<RCC_Camera>()._playerCar);
		Assert.True(RCC_Settings.instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.instance.useSteeringWheelForSteering);
		Assert.True(Game.rightselector.activeSelf);
		Assert.Equal(Game.steeringposleft.transform.position, Game.racebreakobj.transform.position);
		Assert.Equal(Game.steeringposright.transform.position, Game.directionalobj.transform.position);
	}

	[Theory]
	[InlineData(1, "Desert", "track1")]
	[InlineData(3, "darkerone", "track1")]
	[InlineData(12, "fantasy", "track3")]
	[InlineData(18, "fantasy", "track4")]
	[InlineData(23, "frozen", "track5")]
	public void EachLevelHasTheSkyAndMusicOfItsBand(int level, string sky, string track)
	{
		// Levels 7 and 23 both give the frozen sky, but with track2 and track5, so the sky bands
		// and the music bands do not line up.
		Play(level);
		Assert.Equal(sky, RenderSettings.skybox.name);
		Assert.Equal(track, Game.gameplayAudiosource.clip.name);
	}

	[Fact]
	public void TheTutorialShowsTwelveStepsThenStartsTheCountdown()
	{
		Play(1);
		// The tutorial opens on step 0. Only the current step's hand and text are shown, which is
		// why hand10 is hidden at step 11.
		Assert.True(Shown("helppanel") && Shown("hand0") && Shown("helptext0"));
		// Runs i from 1 to 11: eleven presses move from step 0 to step 11.
		for (int i = 1; i < 12; i++)
		{
			Run("Help.Okey");
		}
		Assert.True(Shown("hand11") && Shown("helptext11"));
		Assert.False(Shown("hand10"));
		// The count is still 90 after two seconds, so the countdown does not run while help is
		// open.
		Run("wait 2");
		Assert.Equal(90, Timer_Script.Count);
		// The twelfth press closes help and saves Help=1. Two seconds later the count is 88, one
		// tick per second from 90.
		Run("Help.Okey", "wait 2");
		Assert.False(Shown("helppanel"));
		Assert.Equal(1, Pref("Help"));
		Assert.Equal(88, Timer_Script.Count);
	}

	[Fact]
	public void TheHudShowsSpeedTimeLeftAndTilt()
	{
		// Help=1 skips the tutorial, so the countdown runs at once and three seconds take it from
		// 90 to 87.
		PlayerPrefs.SetInt("Help", 1);
		Play(1);
		Run("speed 42.7", "wait 3");
		// A speed of 42.7 shows as "42", so the fraction is dropped, not rounded.
		Assert.Equal("42", Game.carspeedtext.text);
		Assert.Equal("87", GameObject.Find("timer_text").GetComponent<Text>().text);
		Assert.Equal("355", GameObject.Find("xtext").GetComponent<Text>().text);
		Assert.Equal("2", GameObject.Find("ztext").GetComponent<Text>().text);
		Assert.Equal(355, GameObject.Find("xdial").transform.eulerAngles.z, 3);
		// The z dial stands at 2.5 while ztext shows "2", so the label also drops the fraction.
		// Angles are compared to three decimals.
		Assert.Equal(2.5, GameObject.Find("zdial").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void CoinsAndCheckpointsAreCountedAndHidden()
	{
		Play(1);
		// Coins 1 and 3 give a count of 2 on both the level and fail panels. Each touched object
		// is hidden, and the checkpoint raises respawnpoint_counter by one.
		Run("touch coin1", "touch coin3", "touch checkpoint1");
		Assert.Equal("2", Game.levelcoins_text.text);
		Assert.Equal("2", Game.levelfailcoins_text.text);
		Assert.Equal(1, PlayerScript.instance.respawnpoint_counter);
		Assert.False(Shown("coin1") || Shown("checkpoint1"));
		Assert.True(Shown("coin2"));
	}

	[Fact]
	public void PauseSlowsTimeHalfASecondLaterAndTheOtherButtonsAct()
	{
		PlayerPrefs.SetInt("levels", 3);
		Play(1);
		// The pause panel shows at once, but timeScale stays 1 until the half second passes. Then
		// it drops to 0.0001 and an ad is logged.
		Run("GameManager.inlevelscenebtn pause");
		Assert.True(Game.pasue_panel.activeSelf);
		Assert.False(Game.gameplay_panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.5");
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Contains("AdsManager: showHeyzap", Output);
		// Resume puts timeScale back to 1. Reverse sets the gear to 1 and marks the reverse button
		// with the secondary colour, and drive undoes both.
		Run("GameManager.inlevelscenebtn resume", "GameManager.inlevelscenebtn Csetting", "GameManager.inlevelscenebtn reverse");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.gameplay_panel.activeSelf && Game.Csetting_panel.activeSelf);
		Assert.False(Game.pasue_panel.activeSelf);
		Assert.Equal(1, Game._gear.value);
		Assert.Equal(Game.secondary, Game.reverse.GetComponent<Image>().color);
		Assert.Equal(Color.white, Game.forward.GetComponent<Image>().color);
		Run("GameManager.inlevelscenebtn drive", "GameManager.inlevelscenebtn rateus");
		Assert.Equal(0, Game._gear.value);
		Assert.Equal(Game.secondary, Game.forward.GetComponent<Image>().color);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.fun", Output);
		// Resuming inside the half second leaves timeScale at 1 after the delay, so the delayed
		// slow-down does not take hold.
		Run("GameManager.inlevelscenebtn pause", "GameManager.inlevelscenebtn resume", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheLevelAndHomeOpensTheMainMenu()
	{
		Play(2);
		GameManager first = Game;
		// The "wait 0" step lets the reload take effect. Scene 2 then has a new GameManager, and
		// coin1 is shown again.
		Run("touch coin1", "GameManager.inlevelscenebtn restart", "wait 0");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(first, Game);
		Assert.True(Shown("coin1"));
		Run("GameManager.inlevelscenebtn Home", "wait 0");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Menu.Mainmenu_panel.activeSelf);
	}

	[Fact]
	public void TheControlSwitchCyclesArrowTiltSteeringAndTheSteeringSideSwaps()
	{
		Play(1);
		bool[] Flags() => new[] { RCC_Settings.instance.useAccelerometerForSteering, RCC_Settings.instance.useSteeringWheelForSteering };
		// Four presses give arrow, tilt, steering, then arrow again, shown as the accelerometer
		// and steering-wheel flags.
		Run("GameManager.controlswithch");
		Assert.Equal(new[] { false, false }, Flags());
		Run("GameManager.controlswithch");
		Assert.Equal(new[] { true, false }, Flags());
		Run("GameManager.controlswithch");
		Assert.Equal(new[] { false, true }, Flags());
		Run("GameManager.controlswithch");
		Assert.Equal(new[] { false, false }, Flags());
		// Choosing the left side saves sposition 1, closes the settings panel and swaps the two
		// buttons opposite to the right-side layout.
		Run("GameManager.inlevelscenebtn Csetting", "GameManager.steeringpos_left");
		Assert.Equal(1, Pref("sposition"));
		Assert.True(Game.leftselector.activeSelf);
		Assert.False(Game.rightselector.activeSelf || Game.Csetting_panel.activeSelf);
		Assert.Equal(Game.steeringposright.transform.position, Game.racebreakobj.transform.position);
		Assert.Equal(Game.steeringposleft.transform.position, Game.directionalobj.transform.position);
	}

	[Fact]
	public void FinishingRatesCompletesTheLevelAndNextAddsItsCoinsOnTheMenu()
	{
		PlayerPrefs.SetInt("Help", 1);
		PlayerPrefs.SetInt("levels", 4);
		PlayerPrefs.SetInt("car", 1);
		PlayerPrefs.SetInt("bike", 1);
		PlayerPrefs.SetInt("totalcoins", 5);
		Play(5);
		// Touching the finish hides the camera and HUD and stops the countdown. The rate panel
		// appears 1.5 seconds later.
		Run("touch coin1", "touch coin2", "touch finish");
		Assert.True(Shown("finishview"));
		Assert.False(Game.rcccam.activeSelf || Game.gameplay_panel.activeSelf || Timer_Script.startcountdown);
		Run("wait 1.5");
		Assert.True(Game.Rateus_panel.activeSelf);
		Run("GameManager.t_rateus star4");
		// Rating four stars fills 4/5 = 0.8 of the bar.
		Assert.Equal(0.8f, Game.starstofill.GetComponent<Image>().fillAmount);
		Assert.True(Game.ratesubtn.activeSelf);
		Assert.False(Game.thankyoubtn.activeSelf);
		Run("GameManager.t_rateus thankyou");
		Assert.True(Game.levelcomplete_panel.activeSelf);
		Assert.False(Game.Rateus_panel.activeSelf);
		Assert.Equal("2", Game.levelcoinsearned.text);
		// Two coins are saved as both coins and acoins. Finishing level 5 from levels 4 stores 5
		// as the new progress.
		Assert.Equal(new[] { 2, 5, 2 }, new[] { Pref("coins"), Pref("levels"), Pref("acoins") });
		Assert.Contains("ACHIEVEMENT_ID_SECTION_1_COVERED", playServicesScript.unlocked);
		Run("wait 1.7");
		// About 3.2 seconds have passed, so more than 20 seconds are left and the rating gives 3
		// stars.
		Assert.Equal(3, Stars);
		Assert.Equal(1, Time.timeScale);
		Run("wait 1");
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Contains("AdsManager: showUnityAdmob", Output);
		Run("GameManager.inlevelscenebtn next", "wait 0");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Menu.selection_panel.activeSelf && Menu.Bikes[1].activeSelf);
		// Going next adds the level's two coins to the stored 5, giving 7, and opens selection on
		// the saved bike, Bikes[1].
		Assert.Equal(7, Pref("totalcoins"));
		Assert.Equal("7 $", Menu.coins.text);
	}

	[Fact]
	public void SavedProgressOnlyRises()
	{
		// Finishing level 2 with levels 6 saved leaves 6 in place.
		PlayerPrefs.SetInt("levels", 6);
		Play(2);
		Run("GameManager.t_rateus thankyou");
		Assert.Equal(6, Pref("levels"));
	}

	[Theory]
	[InlineData(21, 3)]
	[InlineData(20, 2)]
	[InlineData(10, 1)]
	public void StarsGoByTheSecondsLeft(int left, int stars)
	{
		Play(1);
		// Twenty-one seconds left gives 3 stars, 20 gives 2 and 10 gives 1. So the top band needs
		// more than 20 seconds.
		Timer_Script.Count = left;
		Run("GameManager.ratingsystem", "wait 1");
		Assert.Equal(stars, Stars);
	}

	[Theory]
	[InlineData(100000, "ACHIEVEMENT_ID_COINS_1", true)]
	[InlineData(240000, "ACHIEVEMENT_ID_COINS_2", false)]
	[InlineData(640000, "ACHIEVEMENT_ID_COINS_4", false)]
	public void CoinAchievementsGoByTheBandOfTheTotal(int coins, string achievement, bool unlocks)
	{
		Play(1);
		// Coins are set after Play, and the check is called directly. One hundred thousand unlocks
		// COINS_1. 240000 and 640000 only record steps toward COINS_2 and COINS_4. The total is
		// always posted to the coin leaderboard.
		PlayerPrefs.SetInt("coins", coins);
		Game.checkCoinsAcheievmentsToUnlock();
		Assert.Equal(achievement != null && unlocks, playServicesScript.unlocked.Contains(achievement ?? ""));
		Assert.Equal(achievement != null && !unlocks, playServicesScript.steps.ContainsKey(achievement ?? ""));
		Assert.Equal(coins, playServicesScript.scores["LEADERBOARD_ID_COINS"]);
	}

	[Fact]
	public void TimeOutOpensTheRevivalAndAStarRespawnsAtTheLastCheckpointWithTenSeconds()
	{
		PlayerPrefs.SetInt("Help", 1);
		PlayerPrefs.SetInt("lives", 2);
		Play(1);
		// Two checkpoints and then 90 seconds run the count to 0 and open the revival panel, which
		// shows the 2 saved lives.
		Run("touch checkpoint1", "touch checkpoint2", "wait 90");
		Assert.Equal(0, Timer_Script.Count);
		Assert.True(Game.Rivival_panel.activeSelf);
		Assert.Equal("2", Game.availablestarsR.text);
		// Spending a star sets the count to 10 and leaves 1 life. It puts the vehicle at the
		// second checkpoint, GetChild(1), because the counter is 2.
		Run("GameManager.starbtnclick");
		Assert.Equal(10, Timer_Script.Count);
		Assert.False(Game.Rivival_panel.activeSelf);
		Assert.Equal("1", Game.availablestars.text);
		Assert.Equal(Game.respawnpoint_mainobj.transform.GetChild(0).GetChild(1).position, Game.veh.transform.position);
		RCC_UIController handbrake = GameObject.Find("hbrake").GetComponent<RCC_UIController>();
		Assert.True(handbrake.pressing);
		// The handbrake is held after respawn and released within 2.5 seconds, while the count
		// ticks from 10 to 8.
		Run("wait 2.5");
		Assert.False(handbrake.pressing);
		Assert.Equal(8, Timer_Script.Count);
		Run("GameManager.videoforrevival");
		Assert.True(GameManager.issaveme);
		Assert.Contains("AdsManager: showRewardedUnityorAplovin", Output);
	}

	[Fact]
	public void RespawnNeedsACheckpointAndAStar()
	{
		Play(1);
		// With no checkpoint, respawn only logs a toast.
		Run("GameManager.gprespawn");
		Assert.Contains("Toast: No Point saved yet", Output);
		Run("touch checkpoint1", "GameManager.gprespawn", "GameManager.starbtnclick");
		// With a checkpoint but no lives, both respawn and the star button log the zero-star
		// toast, and the vehicle stays where it is.
		Assert.Equal(2, Said("Toast: You have 0 star"));
		Assert.NotEqual(Game.respawnpoint_mainobj.transform.GetChild(0).GetChild(0).position, Game.veh.transform.position);
	}

	[Fact]
	public void FailsFromTheThirdShowAnAdAndStartCountingAgain()
	{
		PlayerPrefs.SetInt("levels", 3);
		PlayerPrefs.SetInt("failed", 1);
		Play(1);
		// The baseline is taken after Play, so only ads shown on failing are compared.
		int ads = Said("AdsManager: ShowInterstitail");
		// The first fail raises failed from 1 to 2 without an ad. The second resets it to 0, shows
		// one interstitial and slows time to 0.0001.
		Run("GameManager.rivivalcancel", "wait 0.5");
		Assert.True(Game.levelfailed_panel.activeSelf);
		Assert.False(Game.gameplay_panel.activeSelf);
		Assert.Equal(2, Pref("failed"));
		Assert.Equal(ads, Said("AdsManager: ShowInterstitail"));
		Run("GameManager.rivivalcancel", "wait 0.5");
		Assert.Equal(0, Pref("failed"));
		Assert.Equal(ads + 1, Said("AdsManager: ShowInterstitail"));
		Assert.Equal(0.0001f, Time.timeScale);
	}

	[Fact]
	public void ChangeMusicPlaysAnotherTrackOfTheBand()
	{
		Play(3);
		// Level 3 starts on track1, and changing music moves it to track5.
		Run("GameManager.changeMusic");
		Assert.Equal("track5", Game.gameplayAudiosource.clip.name);
	}
}
