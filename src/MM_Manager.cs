/*
 * Runs the main menu scene of a vehicle game. It shows coin and star totals, switches between the
 * menu, vehicle selection, level list, settings, quit and shop panels, and starts a level by
 * loading the next scene in build order. Nearly all lasting state sits in PlayerPrefs keys such as
 * "totalcoins", "levels", "car", "unlock1" to "unlock4" and "Removeads". Start reads these keys,
 * button handlers write them and Update polls them every frame. Next and Previous step through
 * vehicles over a shared static index, levelSelection_btn gates some levels on vehicles bought and
 * hands off to loadlevels after a delay, and shop buttons forward product ids to PurchaseHandler.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Static fields here keep their values across scene loads, so CurrentBike, lvlnumber and the
/// reward flags carry menu choices into later scenes and back into this one when it reloads.
/// </summary>
public class MM_Manager : MonoBehaviour
{
	[Header("Main Menu")]
	public Text totalstars;

	[Header("UI Panels")]
	public GameObject Mainmenu_panel;

	public GameObject quit_panel;

	public GameObject levels_panel;

	public GameObject loading_panel;

	public GameObject selection_panel;

	public GameObject settingpanel;

	public GameObject inappspanel;

	public GameObject unlockalllevelsdialog;

	public GameObject unlockallcarsdialog;

	public GameObject dailyreward_panel;

	[Header("Setting")]
	public GameObject steeringimg;

	public GameObject tiltimg;

	public GameObject arrowing;

	public GameObject soundonimg;

	public GameObject soundoffimag;

	[Header("Levels")]
	public GameObject levelsObject;

	/// <summary>
	/// Level buttons indexed from 0. unlocklevelinchunks touches indices 1 to 29, so once the
	/// "sixthfive" flag is set this array needs 30 entries.
	/// </summary>
	public GameObject[] Levels;

	/// <summary>
	/// Holds the level number passed to levelSelection_btn (1 to 30). loadlevels does not read it;
	/// being static, it is still set after the scene changes.
	/// </summary>
	public static int lvlnumber;

	[Header("Car Selection")]
	public GameObject[] CarNames;

	/// <summary>
	/// Vehicle models indexed by CurrentBike, which Next and Previous keep in 0 to 4, so Bikes and
	/// CarNames each need at least five entries.
	/// </summary>
	public GameObject[] Bikes;

	/// <summary>
	/// Index of the vehicle on show. Index 0 needs no purchase; indices 1 to 4 count as owned when
	/// "unlock1" to "unlock4" equal 1.
	/// </summary>
	public static int CurrentBike;

	public GameObject Lock;

	public GameObject nocoins;

	public Text coins;

	public Text coinsmenu;

	public Slider speedslider;

	public Slider handlerslider;

	public Slider brakesslider;

	public GameObject unlockalert;

	public Text vehicleprice;

	public GameObject buybutton;

	public GameObject playbutton;

	public GameObject getcoinsdialog;

	/// <summary>
	/// Flipped by closeinapppenal and reset to false by Start.
	/// </summary>
	public static bool inappbool;

	[Header("Inapp Buttons")]
	public GameObject removeadsbtn;

	public GameObject unlockalllevelsbtn1;

	public GameObject unlockalllevelsbtn2;

	public GameObject unlockallcars1;

	public GameObject unlockallcars2;

	public GameObject unlockcars_levelsbtn;

	[Header("Environment")]
	public GameObject Dustparticles;

	public GameObject rainyenvironment;

	public static bool rewardcoins_bool;

	public static bool isinapp;

	/// <summary>
	/// True while sound is off, matching a stored "Sound" value of 2; the "sound" button flips it
	/// and writes 2 or 3 back.
	/// </summary>
	public static bool Issound;

	public static bool isstarreward;

	public static bool iscoinsreward;

	/// <summary>
	/// Points at the menu manager that ran Start most recently; it is reassigned each time the
	/// scene loads.
	/// </summary>
	public static MM_Manager instance;

	private void Start()
	{
		instance = this;
		// The star counter shows the "lives" key. A key that was never set reads as 0.
		totalstars.text = PlayerPrefs.GetInt("lives").ToString();
		// Only the value 2 counts as muted. A missing key (0) or 3 both start with Issound false.
		Issound = PlayerPrefs.GetInt("Sound") == 2;
		isinapp = false;
		isstarreward = false;
		iscoinsreward = false;
		// The dust particles appear half a second after the scene starts, through partact.
		Invoke("partact", 0.5f);
		// Time is set back to normal speed, because the unlock-all-levels dialog in
		// levelSelection_btn can leave it at 1E-05.
		Time.timeScale = 1f;
		// CurrentBike is restored from the selection that Next and Previous save as "bike"; "car"
		// is the count of vehicles bought, which PurchasBike increments.
		CurrentBike = PlayerPrefs.GetInt("bike");

		rewardcoins_bool = false;
		inappbool = false;
		// With ads not removed ("Removeads" 0), both banners are hidden on entering the menu;
		// levelquit_Ads and the level buttons show them again later.
		if (PlayerPrefs.GetInt("Removeads") == 0)
		{
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.hideBanner2();
		}
		// When GameManager.next is set, the menu opens straight on the vehicle selection screen
		// instead of the main menu.
		if (GameManager.next)
		{
			Bikes[CurrentBike].SetActive(true);
			rainyenvironment.SetActive(true);
			selection_panel.SetActive(true);
			Mainmenu_panel.SetActive(false);
			// Play replaces Buy for vehicle 0 and for any vehicle whose unlock key is 1. Locked
			// vehicles leave both buttons as they already are.
			if (CurrentBike == 0)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock4") == 1 && CurrentBike == 4)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		// "F0" on an int gives a plain number with no decimals. Update replaces both texts with
		// the "N $" form on the first frame.
		coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
		coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
		// Credits the coins earned in the finished level once. Clearing the static flag stops a
		// later reload of this scene from adding the same "coins" again; for example, 500 earned
		// and 2000 banked gives 2500.
		if (GameManager.lvlcomplete)
		{
			PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("coins") + PlayerPrefs.GetInt("totalcoins"));
			coins.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
			coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString("F0");
			GameManager.lvlcomplete = false;
		}
		// The bound is inclusive, so "levels" = 2 enables children 0, 1 and 2. A fresh save (0)
		// still enables the first level, and levelsObject needs at least "levels" + 1 children.
		for (int i = 0; i <= PlayerPrefs.GetInt("levels"); i++)
		{
			levelsObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
		}
		// Only the image for the saved control scheme is switched on here. An unknown string or a
		// missing key changes none of the three.
		if (PlayerPrefs.HasKey("Control"))
		{
			if (PlayerPrefs.GetString("Control") == "steering")
			{
				steeringimg.SetActive(true);
			}
			else if (PlayerPrefs.GetString("Control") == "arrow")
			{
				arrowing.SetActive(true);
			}
			else if (PlayerPrefs.GetString("Control") == "tilt")
			{
				tiltimg.SetActive(true);
			}
		}
		// Levels bought in blocks are enabled on top of the progress-based buttons enabled above.
		unlocklevelinchunks();
		// Every vehicle name is hidden first so that only the one for CurrentBike stays visible.
		foreach (GameObject carName in CarNames)
		{
			carName.SetActive(false);
		}
		CarNames[CurrentBike].SetActive(true);
	}

	private void Update()
	{
		// The coin texts are rebuilt every frame, so purchases and rewards show up without any
		// explicit refresh.
		coins.text = PlayerPrefs.GetInt("totalcoins") + " $";
		coinsmenu.text = PlayerPrefs.GetInt("totalcoins") + " $";
		// A stored 2 pauses all audio. A stored 3 passes both tests, pausing and then unpausing in
		// the same frame, so it ends up playing. Values below 2 leave the listener as it is.
		if (PlayerPrefs.GetInt("Sound", 0) >= 2)
		{
			AudioListener.pause = true;
		}
		if (PlayerPrefs.GetInt("Sound", 0) >= 3)
		{
			AudioListener.pause = false;
		}
		// Escape (the Android back button) toggles between the main menu and the quit panel. On
		// other panels it does nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Mainmenu_panel.activeSelf)
			{
				Mainmenu_panel.SetActive(false);
				quit_panel.SetActive(true);
				// Ads on the quit panel come after a 0.4 second delay, through levelquit_Ads.
				Invoke("levelquit_Ads", 0.4f);
			}
			else if (quit_panel.activeSelf)
			{
				quit_panel.SetActive(false);
				Mainmenu_panel.SetActive(true);
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideBanner2();
			}
		}
	}

	/// <summary>
	/// Sets the static flag that asks for coins as the reward; Start clears it again when the menu
	/// reloads.
	/// </summary>
	public void watchrewarded()
	{
		MM_Manager.rewardcoins_bool = true;
	}

	/// <summary>
	/// Hides whatever the EventSystem has selected, which after a button click is that button's own
	/// object. If nothing is selected, currentSelectedGameObject is null and this call throws.
	/// </summary>
	public void closeerror()
	{
		UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.SetActive(false);
	}

	/// <summary>
	/// Flips inappbool, then hides the selected object in the same way as closeerror.
	/// </summary>
	public void closeinapppenal()
	{
		inappbool = !inappbool;
		UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.SetActive(false);
	}

	/// <summary>
	/// Dispatches menu buttons by a string set on each button. Every test is a separate if, so a
	/// name that matches nothing does nothing.
	/// </summary>
	public void MM_Buttons(string name)
	{
		if (name == "play")
		{
			// "play" opens the vehicle screen with the same Buy/Play rule as Start. It does not
			// hide the other vehicle names, which Start and Next or Previous manage.
			selection_panel.SetActive(true);
			Mainmenu_panel.SetActive(false);
			Bikes[CurrentBike].SetActive(true);
			CarNames[CurrentBike].SetActive(true);
			rainyenvironment.SetActive(true);
			if (CurrentBike == 0)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}

			if (PlayerPrefs.GetInt("unlock1") == 1 && CurrentBike == 1)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock2") == 1 && CurrentBike == 2)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock3") == 1 && CurrentBike == 3)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			if (PlayerPrefs.GetInt("unlock4") == 1 && CurrentBike == 4)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		if (name == "selectionplay")
		{
			// The smart banner is shown only after the player has reached level 3 and has not
			// removed ads.
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.showSmartBanner();
			}
			rainyenvironment.SetActive(false);
			Bikes[CurrentBike].SetActive(false);
			selection_panel.SetActive(false);
			levels_panel.SetActive(true);
			// Until all four vehicles have been bought ("car" below 4), the unlock-all-cars offer
			// pops up one second after the level list opens.
			if (PlayerPrefs.GetInt("car", 0) < 4)
			{
				Invoke("showunlockcardialog", 1f);
			}
		}
		if (name == "selectionback")
		{
			rainyenvironment.SetActive(false);
			Bikes[CurrentBike].SetActive(false);
			Mainmenu_panel.SetActive(true);
			selection_panel.SetActive(false);
		}
		// Going back from levels hides only the second banner, then shows the current vehicle and
		// environment again.
		if (name == "levelsback")
		{
			if (PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner2();
			}
			rainyenvironment.SetActive(true);
			Bikes[CurrentBike].SetActive(true);
			levels_panel.SetActive(false);
			selection_panel.SetActive(true);
		}
		if (name == "rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.game");
		}
		if (name == "more")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.game");
		}
		// Same as pressing Escape on the main menu, but the ads follow after only 0.2 seconds.
		if (name == "quit")
		{
			Mainmenu_panel.SetActive(false);
			quit_panel.SetActive(true);
			Invoke("levelquit_Ads", 0.2f);
		}
		if (name == "yes")
		{
			Application.Quit();
		}
		// Returning from the quit panel hides both banners again, unless ads were removed.
		if (name == "no")
		{
			Mainmenu_panel.SetActive(true);
			quit_panel.SetActive(false);
			if (PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideBanner2();
			}
		}
		if (name == "inappback")
		{
			inappspanel.SetActive(false);
		}
		if (name == "setting")
		{
			settingpanel.SetActive(true);
		}
		if (name == "settingback")
		{
			settingpanel.SetActive(false);
		}
		if (name == "dailyreward")
		{
			dailyreward_panel.SetActive(true);
		}
		if (name == "share")
		{
			SocialNetworks.ShareURL("Offroad Jeep Driving Game", "https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.game");
		}
		if (name == "sound")
		{
			// Issound true means muted. Start reads it from the stored setting, so the first press
			// after a scene load turns the stored state over.
			Issound = !Issound;
			// The two checks cover both values of the freshly flipped flag. Muting stores 2 and
			// unmuting stores 3, which is how Update tells the two apart.
			if (Issound)
			{
				soundoffimag.SetActive(true);
				soundonimg.SetActive(false);
				PlayerPrefs.SetInt("Sound", 2);
			}
			if (!Issound)
			{
				soundoffimag.SetActive(false);
				soundonimg.SetActive(true);
				PlayerPrefs.SetInt("Sound", 3);
				print(PlayerPrefs.GetInt("Sound"));
			}
		}
	}

	public void ad1()
	{
	}

	public void ad2()
	{
	}

	/// <summary>
	/// Starts a level, or refuses it when it needs more vehicles than the player owns. The check
	/// "car" &gt;= 1, 2, 3 and 4 applies to levels 5, 10, 15 and 20. Every other level from 1 to 30
	/// follows the same path: optional interstitial and banner, loading panel, then loadlevels
	/// after 4 seconds. Numbers outside 1 to 30 only store lvlnumber.
	/// </summary>
	public void levelSelection_btn(int levelnumber)
	{
		// Below 29 levels of progress, the unlock-all offer is shown and game time nearly stops.
		// Invoke counts scaled time, so the scheduled load waits until unlockalllevelsfn or
		// closeunlockalllevels set timeScale back to 1.
		if (PlayerPrefs.GetInt("levels", 0) < 29)
		{
			Time.timeScale = 1E-05f;
			unlockalllevelsdialog.SetActive(true);
		}
		lvlnumber = levelnumber;
		if (lvlnumber == 1)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 2)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 3)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 4)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		// Level 5 needs at least one bought vehicle. For example, with "car" = 0 only the unlock
		// alert appears, and no loading or ads follow.
		if (lvlnumber == 5)
		{
			if (PlayerPrefs.GetInt("car") >= 1)
			{
				if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
				{
					AdsManager.Instance.ShowInterstitail();
					AdsManager.Instance.showBanner();
				}
				loading_panel.SetActive(true);
				Invoke("loadlevels", 4f);
			}
			else
			{
				unlockalert.SetActive(true);
			}
		}
		if (lvlnumber == 6)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 7)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 8)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 9)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 10)
		{
			if (PlayerPrefs.GetInt("car") >= 2)
			{
				if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
				{
					AdsManager.Instance.ShowInterstitail();
					AdsManager.Instance.showBanner();
				}
				loading_panel.SetActive(true);
				Invoke("loadlevels", 4f);
			}
			else
			{
				unlockalert.SetActive(true);
			}
		}
		if (lvlnumber == 11)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 12)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 13)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 14)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 15)
		{
			if (PlayerPrefs.GetInt("car") >= 3)
			{
				if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
				{
					AdsManager.Instance.ShowInterstitail();
					AdsManager.Instance.showBanner();
				}
				loading_panel.SetActive(true);
				Invoke("loadlevels", 4f);
			}
			else
			{
				unlockalert.SetActive(true);
			}
		}
		if (lvlnumber == 16)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 17)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 18)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 19)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		// Level 20 needs all four purchasable vehicles ("car" >= 4).
		if (lvlnumber == 20)
		{
			if (PlayerPrefs.GetInt("car") >= 4)
			{
				if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
				{
					AdsManager.Instance.ShowInterstitail();
					AdsManager.Instance.showBanner();
				}
				loading_panel.SetActive(true);
				Invoke("loadlevels", 4f);
			}
			else
			{
				unlockalert.SetActive(true);
			}
		}
		if (lvlnumber == 21)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 22)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 23)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 24)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 25)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 26)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 27)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 28)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 29)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
		if (lvlnumber == 30)
		{
			if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
			}
			loading_panel.SetActive(true);
			Invoke("loadlevels", 4f);
		}
	}

	/// <summary>
	/// Always loads the scene right after this one in build order, whichever level was chosen.
	/// </summary>
	public void loadlevels()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	/// <summary>
	/// Moves to the next vehicle, wrapping from 4 back to 0, and saves it as "bike". It then
	/// refreshes the model, name, stat sliders, price and the Buy or Play button.
	/// </summary>
	public void Next()
	{
		CurrentBike++;
		if (CurrentBike > 4)
		{
			CurrentBike = 0;
		}
		foreach (GameObject bike in Bikes)
		{
			bike.SetActive(false);
		}
		Bikes[CurrentBike].SetActive(true);
		PlayerPrefs.SetInt("bike", CurrentBike);
		foreach (GameObject carName in CarNames)
		{
			carName.SetActive(false);
		}
		CarNames[CurrentBike].SetActive(true);
		// Stats grow in steps with the index. For example, vehicle 2 gives speed 45, handling 57
		// and brakes 51; vehicle 0 is set just below to 15, 19 and 17, the same as (0 + 1) times
		// each factor.
		if (CurrentBike > 0)
		{
			speedslider.value = (CurrentBike + 1) * 15;
			handlerslider.value = (CurrentBike + 1) * 19;
			brakesslider.value = (CurrentBike + 1) * 17;
		}
		// Prices are index × 100000 for 0 to 3, so vehicle 3 shows "300000 $". Vehicle 4 gets one
		// step more, 4 × 100000 + 100000 = 500000. These match the amounts PurchasBike charges.
		if (CurrentBike < 4)
		{
			vehicleprice.text = CurrentBike * 100000 + " $";
		}
		else if (CurrentBike > 3)
		{
			vehicleprice.text = (CurrentBike * 100000 + 100000) + " $";
		}
		if (CurrentBike == 0)
		{
			buybutton.SetActive(false);
			playbutton.SetActive(true);
			speedslider.value = 15f;
			handlerslider.value = 19f;
			brakesslider.value = 17f;
		}

		// For vehicles 1 to 4, exactly one of the blocks below applies: Play if its unlock key is
		// 1, otherwise Buy.
		if (PlayerPrefs.GetInt("unlock1") == 1)
		{
			if (CurrentBike == 1)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 1)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock2") == 1)
		{
			if (CurrentBike == 2)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 2)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock3") == 1)
		{
			if (CurrentBike == 3)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 3)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock4") == 1)
		{
			if (CurrentBike == 4)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 4)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
	}

	/// <summary>
	/// Mirror of Next, stepping backwards and wrapping from 0 to 4. The slider, price and button
	/// rules are the same.
	/// </summary>
	public void Previous()
	{
		CurrentBike--;
		if (CurrentBike < 0)
		{
			CurrentBike = 4;
		}
		foreach (GameObject bike in Bikes)
		{
			bike.SetActive(false);
		}
		Bikes[CurrentBike].SetActive(true);
		PlayerPrefs.SetInt("bike", CurrentBike);
		foreach (GameObject carName in CarNames)
		{
			carName.SetActive(false);
		}
		CarNames[CurrentBike].SetActive(true);
		if (CurrentBike > 0)
		{
			speedslider.value = (CurrentBike + 1) * 15;
			handlerslider.value = (CurrentBike + 1) * 19;
			brakesslider.value = (CurrentBike + 1) * 17;
		}
		if (CurrentBike < 4)
		{
			vehicleprice.text = CurrentBike * 100000 + " $";
		}
		else if (CurrentBike > 3)
		{
			vehicleprice.text = (CurrentBike * 100000 + 100000) + " $";
		}
		if (CurrentBike == 0)
		{
			buybutton.SetActive(false);
			playbutton.SetActive(true);
			speedslider.value = 15f;
			handlerslider.value = 19f;
			brakesslider.value = 17f;
		}
		if (PlayerPrefs.GetInt("unlock1") == 1)
		{
			if (CurrentBike == 1)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 1)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock2") == 1)
		{
			if (CurrentBike == 2)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 2)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock3") == 1)
		{
			if (CurrentBike == 3)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 3)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
		if (PlayerPrefs.GetInt("unlock4") == 1)
		{
			if (CurrentBike == 4)
			{
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
		}
		else if (CurrentBike == 4)
		{
			buybutton.SetActive(true);
			playbutton.SetActive(false);
		}
	}

	/// <summary>
	/// Swaps the "not enough coins" notice for the get-coins dialog.
	/// </summary>
	public void close_nocoinsdialog()
	{
		nocoins.SetActive(false);
		getcoinsdialog.SetActive(true);
	}

	/// <summary>
	/// Leaves the level list for the vehicle screen after a refused level, showing only the current
	/// vehicle's name and model.
	/// </summary>
	public void close_unlockalert()
	{
		unlockalert.SetActive(false);
		levels_panel.SetActive(false);
		selection_panel.SetActive(true);
		foreach (GameObject carName in CarNames)
		{
			carName.SetActive(false);
		}
		CarNames[CurrentBike].SetActive(true);
		Bikes[CurrentBike].SetActive(true);
		AdsManager.Instance.hideBanner2();
	}

	/// <summary>
	/// Buys the vehicle on show with banked coins. Vehicle 0 matches no branch and costs nothing.
	/// </summary>
	public void PurchasBike()
	{
		// Each branch checks the balance, deducts the price, sets the unlock key and raises "car"
		// by one. If the balance is short, nothing is written and the no-coins notice appears.
		if (CurrentBike == 1)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 100000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 100000);
				PlayerPrefs.SetInt("unlock1", 1);
				// "car" counts purchases and gates levels 5, 10, 15 and 20. Buying vehicle 1 does
				// not report achievements; vehicles 2 to 4 do.
				PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		else if (CurrentBike == 2)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 200000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 200000);
				PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
				PlayerPrefs.SetInt("unlock2", 1);
				// Reports every car achievement earned so far, not only the one just bought.
				CheckCarsAchievmenttoUnlock();
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		else if (CurrentBike == 3)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 300000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 300000);
				PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
				PlayerPrefs.SetInt("unlock3", 1);
				CheckCarsAchievmenttoUnlock();
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		else if (CurrentBike == 4)
		{
			if (PlayerPrefs.GetInt("totalcoins") >= 500000)
			{
				PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") - 500000);
				PlayerPrefs.SetInt("car", PlayerPrefs.GetInt("car", 0) + 1);
				PlayerPrefs.SetInt("unlock4", 1);
				CheckCarsAchievmenttoUnlock();
				buybutton.SetActive(false);
				playbutton.SetActive(true);
			}
			else
			{
				nocoins.SetActive(true);
			}
		}
		// The texts are updated at once with plain numbers; Update rewrites them with " $" on the
		// next frame.
		coins.text = PlayerPrefs.GetInt("totalcoins").ToString();
		coinsmenu.text = PlayerPrefs.GetInt("totalcoins").ToString();
	}

	/// <summary>
	/// Shows the full ad set (interstitial and both banners), but only from level 3 onward and
	/// while "Removeads" is 0.
	/// </summary>
	public void levelquit_Ads()
	{
		if (PlayerPrefs.GetInt("levels") >= 3 && PlayerPrefs.GetInt("Removeads") == 0)
		{
			AdsManager.Instance.showHeyzap();
			AdsManager.Instance.showBanner();
			AdsManager.Instance.showSmartBanner();
		}
	}

	/// <summary>
	/// Hides the selected object, the same as closeerror.
	/// </summary>
	public void closesorrypanle()
	{
		UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.SetActive(false);
	}

	/// <summary>
	/// Product purchase buttons: each passes one PurchaseHandler id to
	/// PurchaseHandler.instance.Purchase. Some of them also close their dialog first.
	/// </summary>
	public void removeadsfn()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.removeadsid);
	}

	/// <summary>
	/// Also restores normal time, because this dialog may have been opened by levelSelection_btn
	/// with timeScale at 1E-05.
	/// </summary>
	public void unlockalllevelsfn()
	{
		Time.timeScale = 1f;
		PurchaseHandler.instance.Purchase(PurchaseHandler.unlocklevelsid);
		unlockalllevelsdialog.SetActive(false);
	}

	public void unlockalcarsfn()
	{
		Time.timeScale = 1f;
		PurchaseHandler.instance.Purchase(PurchaseHandler.unlockcarsid);
		unlockallcarsdialog.SetActive(false);
	}

	public void unlockalcars_alllevelsfn()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.unlockcars_levelsid);
	}

	public void unlockonetofivefn()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.onttofiveid);
	}

	public void unlocksixtoten()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.sixtotenid);
	}

	public void unlockeleventofitteen()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.eleventofifteenid);
	}

	public void unlocksixteentotweety()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.sixteentotwentyid);
	}

	public void unlocktweetyonetofive()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.twentyonetofiveid);
	}

	public void unlocktweetysixtothirty()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.twentysixtothirtyid);
	}

	public void unlocksecondcar()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.secondcarid);
	}

	public void unlockthirdcar()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.thirdcarid);
	}

	public void unlockfourthcar()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.fourthcarid);
	}

	/// <summary>
	/// Restores time and closes the unlock-all-cars dialog, just like unlockalcarsfn.
	/// </summary>
	public void unlockfifthcar()
	{
		Time.timeScale = 1f;
		PurchaseHandler.instance.Purchase(PurchaseHandler.fifthcarid);
		unlockallcarsdialog.SetActive(false);
	}

	public void tweetykcoins()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.twentytcoinsid);
	}

	public void thirtykcoins()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.thirtytcoinsid);
	}

	public void fourtykcoin()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.fourtytcoinsid);
	}

	public void fiftykcoins()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.fiftytcoinsid);
	}

	public void sixtykcoins()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.sixtytcoinsid);
	}

	public void Getthirtystars()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.thirtystarsid);
	}

	public void Getsixtystars()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.sixtystarsid);
	}

	public void Gethundredstars()
	{
		PurchaseHandler.instance.Purchase(PurchaseHandler.hundredstarsid);
	}

	/// <summary>
	/// Called by Start through Invoke after 0.5 seconds.
	/// </summary>
	private void partact()
	{
		Dustparticles.SetActive(true);
	}

	/// <summary>
	/// Closing the unlock-all-levels offer restarts game time, which also lets any pending
	/// loadlevels Invoke run.
	/// </summary>
	public void closeunlockalllevels()
	{
		Time.timeScale = 1f;
		unlockalllevelsdialog.SetActive(false);
	}

	public void closeunlockallcars()
	{
		unlockallcarsdialog.SetActive(false);
	}

	/// <summary>
	/// Toggles the shop panel and always hides the get-coins dialog.
	/// </summary>
	public void opencloseinapp()
	{
		inappspanel.SetActive(!inappspanel.activeSelf);
		getcoinsdialog.SetActive(false);
	}

	/// <summary>
	/// Saves the chosen control scheme and shows only its image. An unrecognised string is still
	/// saved, but no image changes.
	/// </summary>
	public void Controlsetting(string str)
	{
		PlayerPrefs.SetString("Control", str);
		print(PlayerPrefs.GetString("Control"));
		if (str == "steering")
		{
			steeringimg.SetActive(true);
			arrowing.SetActive(false);
			tiltimg.SetActive(false);
		}
		else if (str == "arrow")
		{
			steeringimg.SetActive(false);
			arrowing.SetActive(true);
			tiltimg.SetActive(false);
		}
		else if (str == "tilt")
		{
			steeringimg.SetActive(false);
			arrowing.SetActive(false);
			tiltimg.SetActive(true);
		}
	}

	/// <summary>
	/// Enables level buttons for each block of levels bought. The first block starts at index 1 and
	/// covers 1 to 4, because button 0 is already enabled by the progress loop in Start. Each later
	/// block covers five indices, up to 25 to 29.
	/// </summary>
	public void unlocklevelinchunks()
	{
		if (PlayerPrefs.GetInt("firstfive", 0) == 1)
		{
			Levels[1].GetComponent<Button>().interactable = true;
			Levels[2].GetComponent<Button>().interactable = true;
			Levels[3].GetComponent<Button>().interactable = true;
			Levels[4].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("secondfive", 0) == 1)
		{
			Levels[5].GetComponent<Button>().interactable = true;
			Levels[6].GetComponent<Button>().interactable = true;
			Levels[7].GetComponent<Button>().interactable = true;
			Levels[8].GetComponent<Button>().interactable = true;
			Levels[9].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("thirdfive", 0) == 1)
		{
			Levels[10].GetComponent<Button>().interactable = true;
			Levels[11].GetComponent<Button>().interactable = true;
			Levels[12].GetComponent<Button>().interactable = true;
			Levels[13].GetComponent<Button>().interactable = true;
			Levels[14].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("fourthfive", 0) == 1)
		{
			Levels[15].GetComponent<Button>().interactable = true;
			Levels[16].GetComponent<Button>().interactable = true;
			Levels[17].GetComponent<Button>().interactable = true;
			Levels[18].GetComponent<Button>().interactable = true;
			Levels[19].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("fifthfive", 0) == 1)
		{
			Levels[20].GetComponent<Button>().interactable = true;
			Levels[21].GetComponent<Button>().interactable = true;
			Levels[22].GetComponent<Button>().interactable = true;
			Levels[23].GetComponent<Button>().interactable = true;
			Levels[24].GetComponent<Button>().interactable = true;
		}
		if (PlayerPrefs.GetInt("sixthfive", 0) == 1)
		{
			Levels[25].GetComponent<Button>().interactable = true;
			Levels[26].GetComponent<Button>().interactable = true;
			Levels[27].GetComponent<Button>().interactable = true;
			Levels[28].GetComponent<Button>().interactable = true;
			Levels[29].GetComponent<Button>().interactable = true;
		}
	}

	/// <summary>
	/// Marks the coming rewarded video as a coins request before it starts; Start clears the flag
	/// when the menu reloads.
	/// </summary>
	public void videoforcoins()
	{
		iscoinsreward = true;
		AdsManager.Instance.showRewardedUnityorAplovin();
	}

	public void closegetcoins()
	{
		getcoinsdialog.SetActive(false);
	}

	/// <summary>
	/// Same as videoforcoins, but it sets the star flag.
	/// </summary>
	public void videoforstar()
	{
		isstarreward = true;
		AdsManager.Instance.showRewardedUnityorAplovin();
	}

	/// <summary>
	/// Called through Invoke one second after the level list opens, while fewer than four vehicles
	/// are owned.
	/// </summary>
	public void showunlockcardialog()
	{
		unlockallcarsdialog.SetActive(true);
	}

	/// <summary>
	/// Checks each key separately, so buying vehicle 4 with 2 and 3 already owned reports all three
	/// achievements again.
	/// </summary>
	public void CheckCarsAchievmenttoUnlock()
	{
		if (PlayerPrefs.GetInt("unlock2", 0) == 1)
		{
			playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_CAR_2");
		}
		if (PlayerPrefs.GetInt("unlock3", 0) == 1)
		{
			playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_CAR_3");
		}
		if (PlayerPrefs.GetInt("unlock4", 0) == 1)
		{
			playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_CAR_4");
		}
	}

	public void admobrewardedvideo()
	{
		AdsManager.Instance.ShowRewardBasedVideo();
	}
}
