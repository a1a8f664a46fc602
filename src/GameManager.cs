/*
 * Runs one level of the driving scene. Start reads the level number and chosen car from MM_Manager
 * and the saved PlayerPrefs. It then sets the skybox, music and steering mode, turns on this
 * level's children and points the camera at the car. Update shows the car speed and, once
 * levelCompleteInvoker.finsihedtriggered is set, swaps the HUD for the level's first child.
 * Buttons go through inlevelscenebtn, t_rateus and the revival methods. levelcomplete_fn and
 * levelfail_fn use Invoke to schedule the star display and the ad methods. Those ad methods leave
 * Time.timeScale near zero, and resume, restart, next and revival set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {
	

	[Header("UI Panels")]
	public GameObject Csetting_panel;
	public GameObject levelcomplete_panel;
	public GameObject levelfailed_panel;
	public GameObject pasue_panel;
	public GameObject gameplay_panel;
	public GameObject Rivival_panel;
	public GameObject Rateus_panel;
	public GameObject help_panel;

	
	[Header("Jeeps")]
	public GameObject[] jeeps;
	
	[Header("Skyboxes")]
	public Material Desert;
  	public Material fantasy;
	public Material frozen;
	public Material darkerone;
	public GameObject water;

	/// <summary>
	/// Set to true just before "next" loads scene 1.
	/// </summary>
	public static bool next;
	public static bool lvlcomplete;
	
	[Header("Level positions")]
	public GameObject lvlpos;
	/// <summary>
	/// Holds one child per level, which Start activates; on finish, Update also activates that
	/// child's own first child.
	/// </summary>
	public GameObject levels;


	[Header("Gameplay Sounds")]
	public AudioSource gameplayAudiosource;
	public AudioClip[] GameplaySounds;

	/// <summary>
	/// Together with issteering, this holds the state that controlswithch cycles through; Start
	/// sets both to true.
	/// </summary>
	public static bool isaccelator;
	public static bool issteering;
	public GameObject veh;
	[Header("Gameplay Ui")] 
	public Text levelcoins_text;
	public Text levelfailcoins_text;
	public Text carspeedtext;
	public Text levelcoinsearned;
	/// <summary>
	/// 0 means drive and 1 means reverse, as the "drive" and "reverse" buttons set it.
	/// </summary>
	public Scrollbar _gear;
	public GameObject rcccam;
	public Button reverse;
	public Button forward;
	public GameObject steeringposleft;
	public GameObject steeringposright;
	public GameObject racebreakobj;
	public GameObject directionalobj;
	public GameObject _break;
	public GameObject _race;
	public GameObject _breakpos;
	public GameObject _racepos;
	public GameObject _obreakpos;
	public GameObject _oracepos;
	public Image steering;
	public Image left;
	public Image right;
	public Image brk;
	public Image rce;

	public static int levelcoions_int;
	/// <summary>
	/// Holds one child per level, each holding checkpoint children that revival picks by
	/// PlayerScript respawnpoint_counter minus one.
	/// </summary>
	public GameObject respawnpoint_mainobj;
	public GameObject rightselector;
	public GameObject leftselector;
	public GameObject starstofill;
	public GameObject ratesubtn;
	public GameObject thankyoubtn;
	public GameObject unlockallcarsbtn;

	public static bool isRewardedVideoComplete = false;

	/// <summary>
	/// Tint that marks the selected gear button; the other button goes back to white.
	/// </summary>
	public Color secondary;
	public static bool _issteering;
	public Text availablestars;
	public Text availablestarsR;

	public GameObject star1, star2, star3;


	/// <summary>
	/// Raised by videoforrevival before the rewarded ad is requested and cleared again in Start.
	/// </summary>
	public static bool issaveme;
	/// <summary>
	/// Set in Start; Help.testbtn reaches help_panel through it.
	/// </summary>
	public static GameManager instance;
	// Use this for initialization



	void Start () {

		instance = this;


		_issteering = false;
		issaveme = false;

		// Shows the saved "lives" count, which the revival buttons spend one at a time.
		availablestars.text = PlayerPrefs.GetInt("lives").ToString();

		// Side 2 replays steeringpos_right, which also moves the control clusters, hides the
		// settings panel and saves 2 again. Side 1 only switches the selector marks and keeps the
		// layout placed in the scene.
		if(PlayerPrefs.GetInt("sposition",0)==2)
		{
			steeringpos_right();
			rightselector.SetActive(true);
			leftselector.SetActive(false);

		}

		if(PlayerPrefs.GetInt("sposition",0)==1)
		{
			rightselector.SetActive(false);
			leftselector.SetActive(true);

		}	

		if(PlayerPrefs.GetInt("Removeads") == 0)
		{
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.hideBanner2();
			AdsManager.Instance.HideAdmobInterstitial();	
		}	

		levelCompleteInvoker.finsihedtriggered = false;
		

		// Levels in none of these lists keep the scene's skybox and leave the water renderer as
		// the scene has it; every listed level hides the water.
		if(MM_Manager.lvlnumber == 1 || MM_Manager.lvlnumber == 4 || MM_Manager.lvlnumber == 6
     	|| MM_Manager.lvlnumber == 9 || MM_Manager.lvlnumber == 11 || MM_Manager.lvlnumber == 13 || MM_Manager.lvlnumber == 22 || MM_Manager.lvlnumber == 25)
		{
			RenderSettings.skybox = Desert;
			water.GetComponent<MeshRenderer>().enabled = false;
		}
		else if(MM_Manager.lvlnumber == 2 ||  MM_Manager.lvlnumber == 5 || MM_Manager.lvlnumber == 8 || MM_Manager.lvlnumber == 12 ||
		 MM_Manager.lvlnumber == 15 ||  MM_Manager.lvlnumber == 16 || MM_Manager.lvlnumber == 17 || MM_Manager.lvlnumber == 18 ||
		 	MM_Manager.lvlnumber == 19 || MM_Manager.lvlnumber == 21 || MM_Manager.lvlnumber == 24 || MM_Manager.lvlnumber == 26 ||
			    MM_Manager.lvlnumber == 27 || MM_Manager.lvlnumber == 28)
		{
			RenderSettings.skybox = fantasy;
			water.GetComponent<MeshRenderer>().enabled = false;
		}
		else if(MM_Manager.lvlnumber == 7 ||  MM_Manager.lvlnumber == 10 || MM_Manager.lvlnumber == 23 || MM_Manager.lvlnumber == 29)
		{
			RenderSettings.skybox = frozen;
			water.GetComponent<MeshRenderer>().enabled = false;
			// Frozen levels tint the steering, arrow, brake and race images opaque black; Vector4
			// converts to Color as (r,g,b,a).
			steering.color = new Vector4(0,0,0,1);
			left.color = new Vector4(0,0,0,1);
			right.color = new Vector4(0,0,0,1);
			brk.color = new Vector4(0,0,0,1);
			rce.color = new Vector4(0,0,0,1);

	
		}
		else if(MM_Manager.lvlnumber == 3 || MM_Manager.lvlnumber == 14 || MM_Manager.lvlnumber == 20 || MM_Manager.lvlnumber == 30)
		{
			RenderSettings.skybox = darkerone;
			water.GetComponent<MeshRenderer>().enabled = false;
		}

		// Music runs in bands of five levels: 1-5 clip 0, 6-10 clip 1, 11-15 clip 2, 16-20 clip 3,
		// 21-25 clip 4 and 26-30 clip 0 again. GameplaySounds needs at least five clips.
		if(MM_Manager.lvlnumber >0 && MM_Manager.lvlnumber < 6)
		{
			gameplayAudiosource.clip = GameplaySounds[0];
			gameplayAudiosource.Play();
		}
			
		if( MM_Manager.lvlnumber > 5 && MM_Manager.lvlnumber < 11)
		{
			gameplayAudiosource.clip = GameplaySounds[1];
			gameplayAudiosource.Play();
		}
			
		if(MM_Manager.lvlnumber > 10 && MM_Manager.lvlnumber < 16)
		{
			gameplayAudiosource.clip = GameplaySounds[2];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 15 && MM_Manager.lvlnumber < 21)
		{
			gameplayAudiosource.clip = GameplaySounds[3];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 20 && MM_Manager.lvlnumber < 26)
		{
			gameplayAudiosource.clip = GameplaySounds[4];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 25 && MM_Manager.lvlnumber < 31)
		{
			gameplayAudiosource.clip = GameplaySounds[0];
			gameplayAudiosource.Play();
		}
			
		// Both flags start true, so the first controlswithch press always goes to the arrow state,
		// whatever the saved control mode.
		isaccelator = true;
		issteering = true;
		forward.gameObject.GetComponent<Image>().color = secondary;

		lvlcomplete = false;
		
		// The car is placed at this level's spawn child and then handed to the camera; lvlnumber
		// is 1-based, hence the minus one.
		jeeps[MM_Manager.CurrentBike].SetActive(true);

		jeeps[MM_Manager.CurrentBike].transform.position = lvlpos.transform.GetChild(MM_Manager.lvlnumber-1).gameObject.transform.position;
		jeeps[MM_Manager.CurrentBike].transform.rotation = lvlpos.transform.GetChild(MM_Manager.lvlnumber-1).gameObject.transform.rotation;
		rcccam.GetComponent<RCC_Camera>()._playerCar = jeeps[MM_Manager.CurrentBike].transform;

		levels.transform.GetChild(MM_Manager.lvlnumber-1).gameObject.SetActive(true);

		respawnpoint_mainobj.transform.GetChild(MM_Manager.lvlnumber-1).gameObject.SetActive(true);

		veh = jeeps[MM_Manager.CurrentBike].gameObject;


		// The saved "Control" string picks one of three RCC_Settings combinations; any other value
		// leaves RCC_Settings as it was.
		if(PlayerPrefs.GetString("Control") == "steering")
		{
			
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
			
		}
		else if(PlayerPrefs.GetString("Control") == "arrow")
		{
			
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			
		}
		else if(PlayerPrefs.GetString("Control") == "tilt")
		{
			
			RCC_Settings.instance.useAccelerometerForSteering = true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			
		}
		
		
		
	}
	

	void Update ()
	{
		// Looked up every frame. The cast truncates, so 57.9 shows as "57".
		float speed = veh.GetComponent<RCC_CarControllerV3>().speed;

		carspeedtext.text = ((int)speed).ToString();

		// Runs every frame while the flag stays set, so the HUD and camera are forced off
		// repeatedly rather than once.
		if(levelCompleteInvoker.finsihedtriggered)
		{
			levels.transform.GetChild(MM_Manager.lvlnumber-1).gameObject.transform.GetChild(0).gameObject.SetActive(true);
			rcccam.SetActive(false);
			gameplay_panel.SetActive(false);

		}

	}
	
	
	
	public void inlevelscenebtn(string btn)
	{
		// Sound 0 or 1 leaves the listener alone and 2 pauses it. Sound 3 or more pauses and then
		// unpauses it, leaving it running.
		if(PlayerPrefs.GetInt("Sound",0) >= 2)
		{
			AudioListener.pause = true;
		}
		if(PlayerPrefs.GetInt("Sound",0) >= 3)
		{
			AudioListener.pause = false;
		}
		
		if(btn == "Csetting")
		{
			Csetting_panel.SetActive(true);
			
		}	
		
		if(btn == "pause")
		{
			pasue_panel.SetActive(true);
			gameplay_panel.SetActive(false);
			
			// The ad call runs half a second later, and it also drops timeScale near zero while
			// the pause panel is up.
			Invoke("levelpause_Ads",0.5f);
			
		}
		
		if(btn == "Home")
		{
			// Loads build scene 1; banners are hidden afterwards, in the same call.
			Application.LoadLevel(1);
			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideBanner2();
			}	

			
			
		}
		
		if(btn == "restart")
		{
			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideBanner2();
			}	

			// timeScale carries across scene loads, so it is reset here; otherwise the near-zero
			// value left by an ad method would freeze the reloaded level.
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
			
		}
		
		if(btn == "resume")
		{
			// A pause ad still pending would slow time again once the pause panel is gone.
			CancelInvoke("levelpause_Ads");


			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner();		
				AdsManager.Instance.hideBanner2();
			}	

			Time.timeScale = 1;
			pasue_panel.SetActive(false);
			gameplay_panel.SetActive(true);
			
		}
		
		if(btn == "next")
		{

			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.hideBanner();
				AdsManager.Instance.hideBanner2();
			}	

			Time.timeScale = 1;
			// Raised before leaving so the next scene can see the player chose to continue.
			next = true;
			Application.LoadLevel(1);
		}

		if(btn == "rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.fun");
		}	
		
		if(btn == "reverse")
		{
			// Only the scrollbar value and button tints change; the car reads the gear from _gear.
			_gear.value = 1;
			forward.gameObject.GetComponent<Image>().color =Color.white;
			reverse.gameObject.GetComponent<Image>().color =secondary;
		}
		
		if(btn == "drive")
		{
			_gear.value = 0;
			forward.gameObject.GetComponent<Image>().color =secondary;
			reverse.gameObject.GetComponent<Image>().color = Color.white;
		}

    }
	
	public void levelcomplete_fn ()
	{
		print (Timer_Script.Count);
		// Raised here only, and Start clears it for the next run.
		lvlcomplete = true; 
		gameplay_panel.SetActive(false);
		levelcomplete_panel.SetActive(true);
		// Invoke counts scaled time, so this fires at 0.8s, and its star timers at up to 1.6s,
		// before levelcomp_ads drops timeScale at 2.5s.
		Invoke("ratingsystem",0.8f);
		if(PlayerPrefs.GetInt("car",0) == 4)
		{
			unlockallcarsbtn.SetActive(false);
		}
		// The label is filled before coinscollected is called, so it shows this run's counter
		// value.
		levelcoinsearned.text = PlayerScript.instance.coinscounter.ToString();
		PlayerScript.instance.coinscollected();
		
		// "levels" stores the highest level completed and only grows: with 5 saved, finishing
		// level 3 leaves 5.
		if(PlayerPrefs.GetInt("levels") <= MM_Manager.lvlnumber)
		{
			PlayerPrefs.SetInt("levels" , MM_Manager.lvlnumber);
		}

		// Both achievement checks run after "levels" is updated, so they see this completion.
		checkCoinsAcheievmentsToUnlock();
		checklevelachievementtounlock();

		
		Invoke("levelcomp_ads",2.5f);
		
	}
	
	
	public void levelfail_fn ()
	{
		gameplay_panel.SetActive(false);
		levelfailed_panel.SetActive(true);
		// Counts fails across sessions; the ad is scheduled on the third fail and on every later
		// one until levelfail_ads resets the count.
		PlayerPrefs.SetInt("failed", PlayerPrefs.GetInt("failed") +1);
		
		if(PlayerPrefs.GetInt("failed") >= 3)
		{
			Invoke("levelfail_ads",0.5f);
			
		}
		
		
	}
	
	
	
	public void levelcomp_ads()
	{
		// Unlike the fail and pause paths, this needs strictly more than 3 levels done.
		if(PlayerPrefs.GetInt("levels") > 3)
		{
			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.showUnityAdmob();
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showSmartBanner();
			}	

		}
		// Runs even when no ad is shown, leaving the finished scene nearly frozen until a button
		// sets timeScale back to 1.
		Time.timeScale =0.0001f;
	}
	
	public void levelfail_ads()
	{
		if(PlayerPrefs.GetInt("levels") >= 3)
		{
			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.ShowInterstitail();
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showSmartBanner();
				// The fail counter resets only when an ad was actually requested; otherwise it
				// keeps growing and every fail schedules this again.
				PlayerPrefs.SetInt("failed", 0);
			}	

		}
		Time.timeScale =0.0001f;
	}
	
	public void levelpause_Ads()
	{
		if(PlayerPrefs.GetInt("levels") >= 3)
		{
			if(PlayerPrefs.GetInt("Removeads") == 0)
			{
				AdsManager.Instance.showHeyzap();
				AdsManager.Instance.showBanner();
				AdsManager.Instance.showSmartBanner();
			}	
		
		}
		
		// Nearly freezes play as the pause state, whether or not an ad is shown.
		Time.timeScale =0.0001f;
		
	}
	
	
	public void controlswithch()
	{
		
		// Presses cycle the modes: both flags true gives arrows (both false), both false gives
		// tilt (accelerometer true), and accelerometer true with steering false gives the wheel
		// (both true).
		if(issteering == false && isaccelator == false)
		{
			MonoBehaviour.print("conditoion-1");
			isaccelator = true;
			RCC_Settings.instance.useAccelerometerForSteering = true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
		}
		else if(issteering == false && isaccelator == true)
		{
			MonoBehaviour.print("conditoion-2");
			issteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
		}
		else
		{
			MonoBehaviour.print("conditoion-3");
			isaccelator = false;
			issteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// The pedal cluster goes to the right anchor and the directional cluster to the left; the
	/// right variant mirrors this. Both save the side for Start.
	/// </summary>
	public void steeringpos_left()
	{
		_issteering = true;
		leftselector.SetActive(true);
		rightselector.SetActive(false);
		racebreakobj.transform.position = steeringposright.transform.position;
		directionalobj.transform.position = steeringposleft.transform.position;
		Csetting_panel.SetActive(false);
		PlayerPrefs.SetInt("sposition",1);
	}
	
	public void steeringpos_right()
	{
		_issteering = true;
		leftselector.SetActive(false);
		rightselector.SetActive(true);
		racebreakobj.transform.position = steeringposleft.transform.position;
		directionalobj.transform.position = steeringposright.transform.position;
		Csetting_panel.SetActive(false);
		PlayerPrefs.SetInt("sposition",2);
		
	}
	
	
	public void starbtnclick()
	{


		// The revival runs first and a life is taken afterwards, so with 1 life the player revives
		// and is left with 0.
		if(PlayerPrefs.GetInt("lives",0) >0)
		{
			watchvideorivival();
			PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives")-1);
			updatelives();
		}
		else
		{
			ShowToast.showToastMessage("You have 0 star");
		}

	}

	public void gprespawn()
	{

		// The counter must be above zero because revival indexes checkpoint counter-1.
		if(PlayerScript.instance.respawnpoint_counter >0 )
		{
			if(PlayerPrefs.GetInt("lives",0) >0)
			{
				watchvideorivival();
				PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives")-1);
				updatelives();
			}
			else
			{
				ShowToast.showToastMessage("You have 0 star");
			}
		}
		else
		{
			ShowToast.showToastMessage("No Point saved yet");
		}
	}
	
	public void watchvideorivival()
	{
		// Restores time, adds 10 to the timer and stops the car. The hbrake UI control then holds
		// the handbrake while the car moves to checkpoint counter-1 of this level, and it is
		// released 2.5s later.
		Time.timeScale = 1;
		
		Timer_Script.Count += 10;
		
		veh.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
		GameObject.FindGameObjectWithTag("hbrake").GetComponent<RCC_UIController>().pressing = true;
		Rivival_panel.SetActive(false);
		jeeps[MM_Manager.CurrentBike].transform.position = respawnpoint_mainobj.transform.GetChild(MM_Manager.lvlnumber-1).GetChild(PlayerScript.instance.respawnpoint_counter-1).gameObject.transform.position;
		jeeps[MM_Manager.CurrentBike].transform.rotation = respawnpoint_mainobj.transform.GetChild(MM_Manager.lvlnumber-1).GetChild(PlayerScript.instance.respawnpoint_counter-1).gameObject.transform.rotation;

		Invoke("releasehandbreak",2.5f);
	}

	public void rivivalcancel()
	{
		Rivival_panel.SetActive(false);
		// Declining revival goes down the normal fail path, so it also counts toward the fail-ad
		// counter.
		levelfail_fn();
	}
	
	
	public void _watchvideo()
	{
	}
	
	public void t_rateus(string btnno)
	{
		// Each star fills 0.2 of the image. One to three stars offer only the thank-you button,
		// and four or five offer the rate button.
		if(btnno == "star1")
		{
			starstofill.GetComponent<Image>().fillAmount = 0.2f;
			thankyoubtn.SetActive(true);
			ratesubtn.SetActive(false);
		}
		if(btnno == "star2")
		{
			starstofill.GetComponent<Image>().fillAmount = 0.4f;
			thankyoubtn.SetActive(true);
			ratesubtn.SetActive(false);
		}
		if(btnno == "star3")
		{
			starstofill.GetComponent<Image>().fillAmount = 0.6f;
			thankyoubtn.SetActive(true);
			ratesubtn.SetActive(false);
		}
		if(btnno == "star4")
		{
			starstofill.GetComponent<Image>().fillAmount = 0.8f;
			thankyoubtn.SetActive(false);
			ratesubtn.SetActive(true);
		}
		if(btnno == "star5")
		{
			starstofill.GetComponent<Image>().fillAmount = 1f;
			thankyoubtn.SetActive(false);
			ratesubtn.SetActive(true);
		}
		
		// Both closing buttons rerun levelcomplete_fn before hiding the rating panel.
		if(btnno == "thankyou")
		{
			levelcomplete_fn();
			Rateus_panel.SetActive(false);
		}
		
		if(btnno == "rateus")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.offroad.jeep.driving.game");
			levelcomplete_fn();
			Rateus_panel.SetActive(false);
		}
	}
	
	
	
	public void updatelives()
	{
		availablestars.text = PlayerPrefs.GetInt("lives").ToString();
	}
	
	/// <summary>
	/// Same count as updatelives, shown on the revival panel's label.
	/// </summary>
	public void updatelives2()
	{
		availablestarsR.text = PlayerPrefs.GetInt("lives").ToString();
	}


	public void releasehandbreak()
	{
		// Found by tag at call time, so an object tagged "hbrake" with RCC_UIController must exist
		// in the scene.
		GameObject.FindGameObjectWithTag("hbrake").GetComponent<RCC_UIController>().pressing = false;
	}

	public void ratingsystem()
	{
		// Stars depend on the remaining timer: over 20 gives three, 11 to 20 gives two, 10 or
		// under gives one.
		if(Timer_Script.Count > 20)
		{
			star1.SetActive(true);
			Invoke("star2i",0.4f);
			Invoke("star3i",0.8f);
		}
		// For example, a Count of 15 shows star one at once and star two 0.3s later.
		if(Timer_Script.Count > 10 && Timer_Script.Count <= 20)
		{
			star1.SetActive(true);
			Invoke("star2i",0.3f);
		}
		if(Timer_Script.Count <= 10)
		{
			star1.SetActive(true);		
		}

	}

	public void star2i()
	{
		star2.SetActive(true);
	}

	public void star3i()
	{
		star3.SetActive(true);
	}


	public void videoforrevival()
	{
		// Set before the rewarded ad starts, so the reward can tell it came from a revival.
		issaveme = true;
		AdsManager.Instance.showRewardedUnityorAplovin();
	}


	public void checkCoinsAcheievmentsToUnlock()
	{

		// Adds the whole saved "coins" value to the running "acoins" total each time. For example,
		// 90000 plus 15000 gives 105000, which unlocks the first coin achievement.
		PlayerPrefs.SetInt("acoins", PlayerPrefs.GetInt("coins") + PlayerPrefs.GetInt("acoins"));
		
		int totalcoins = PlayerPrefs.GetInt("acoins");
		// The total is submitted on every completion, whichever band it falls in.
		playServicesScript.AddScoreToLeaderboard ("LEADERBOARD_ID_COINS", totalcoins);

		// Only the band containing the total is reported, one step per call; totals under 100000
		// and totals of 1550000 or more match no branch.
		if(totalcoins >= 100000 && totalcoins < 140000)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_COINS_1");
		}
		else if(totalcoins > 140000 && totalcoins < 180000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_2", 1);
		}
		else if(totalcoins >= 140000 && totalcoins < 180000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_2", 1);
		}
		else if(totalcoins >= 180000 && totalcoins < 220000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_2", 1);
		}
		else if(totalcoins >= 220000 && totalcoins < 300000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_2", 1);
		}
		else if(totalcoins >= 300000 && totalcoins < 360000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_2", 1);
		}
		else if(totalcoins >= 360000 && totalcoins < 420000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_3", 1);
		}
		else if(totalcoins >= 420000 && totalcoins < 480000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_3", 1);
		}
		else if(totalcoins >= 480000 && totalcoins < 540000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_3", 1);
		}
		else if(totalcoins >= 540000 && totalcoins < 600000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_3", 1);
		}
		else if(totalcoins >= 600000 && totalcoins < 640000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_3", 1);
		}
		else if(totalcoins >= 640000 && totalcoins < 680000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 680000 && totalcoins < 720000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 720000 && totalcoins < 760000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 760000 && totalcoins < 800000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 800000 && totalcoins < 840000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 840000 && totalcoins < 880000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 880000 && totalcoins < 920000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 920000 && totalcoins < 960000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 960000 && totalcoins < 1000000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 1000000 && totalcoins < 1050000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_4", 1);
		}
		else if(totalcoins >= 1050000 && totalcoins < 1100000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1100000 && totalcoins < 1150000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1150000 && totalcoins < 1200000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1200000 && totalcoins < 1250000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1250000 && totalcoins < 1300000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1300000 && totalcoins < 1350000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1350000 && totalcoins < 1400000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1400000 && totalcoins < 1450000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1450000 && totalcoins < 1500000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
		else if(totalcoins >= 1500000 && totalcoins < 1550000)
		{
			playServicesScript.IncrementAchievement ("ACHIEVEMENT_ID_COINS_5", 1);
		}
	}

	//ACCOUNT LEVELS BADGES UNLOCKS

	public void checklevelachievementtounlock()
	{
		// These are exact matches. Because "levels" stays unchanged when a lower level is
		// replayed, with 5 stored each replay sends the same unlock again.
		if(PlayerPrefs.GetInt("levels") == 1)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_1_SETUP");
		}
		if(PlayerPrefs.GetInt("levels") == 5)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_1_COVERED");
		}
		if(PlayerPrefs.GetInt("levels") == 10)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_1_COMPLETE");
		}
		if(PlayerPrefs.GetInt("levels") == 15)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_2_SETUP");
		}
		if(PlayerPrefs.GetInt("levels") == 20)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_2_COVERED");
		}
		if(PlayerPrefs.GetInt("levels") == 25)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_2_COMPLETE");
		}
		if(PlayerPrefs.GetInt("levels") == 30)
		{
			playServicesScript.UnlockAchievement ("ACHIEVEMENT_ID_SECTION_3_COMPLETE");
		}
	}

	public void changeMusic()
	{
		// Uses a different band-to-clip table from Start: level 7 gets clip 2 here instead of clip
		// 1.
		if(MM_Manager.lvlnumber >0 && MM_Manager.lvlnumber < 6)
		{
			gameplayAudiosource.clip = GameplaySounds[4];
			gameplayAudiosource.Play();
		}
			
		if(MM_Manager.lvlnumber > 5 && MM_Manager.lvlnumber < 11)
		{
			gameplayAudiosource.clip = GameplaySounds[2];
			gameplayAudiosource.Play();
		}
			
		if(MM_Manager.lvlnumber > 10 && MM_Manager.lvlnumber < 16)
		{
			gameplayAudiosource.clip = GameplaySounds[3];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 15 && MM_Manager.lvlnumber < 21)
		{
			gameplayAudiosource.clip = GameplaySounds[2];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 20 && MM_Manager.lvlnumber < 26)
		{
			gameplayAudiosource.clip = GameplaySounds[1];
			gameplayAudiosource.Play();
		}
		if(MM_Manager.lvlnumber > 25 && MM_Manager.lvlnumber < 31)
		{
			gameplayAudiosource.clip = GameplaySounds[4];
			gameplayAudiosource.Play();
		}
	}
	



}
