using System;
using System.IO;
using System.Linq;
using Sdkbox;
using UnityEngine;
using Xunit;

// The engine is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine, empty PlayerPrefs and the game's static fields at their
// first values, and reads what the scripts and the stand-ins print.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", null);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		PurchaseHandler.instance = null;
		MM_Manager.instance = null;
		GameManager.instance = null;
		PlayerScript.instance = null;
		MM_Manager.lvlnumber = MM_Manager.CurrentBike = 0;
		GameManager.next = GameManager.lvlcomplete = false;
		Timer_Script.Count = 0;
		Timer_Script.startcountdown = false;
		levelCompleteInvoker.finsihedtriggered = false;
		playServicesScript.unlocked.Clear();
		playServicesScript.steps.Clear();
		playServicesScript.scores.Clear();
		RCC_Settings.instance = new RCC_Settings();
		Console.SetOut(output);
	}

	protected static MM_Manager Menu => MM_Manager.instance;

	protected static GameManager Game => GameManager.instance;

	protected static IAP Store => (IAP)UnityEngine.Object.FindObjectOfType(typeof(IAP));

	protected string Output => output.ToString();

	protected int Said(string text) => Output.Split('\n').Count(line => line.Contains(text));

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	// From the menu into a level, as the player picks it: the dialog closed, then the 4 s load.
	protected static void Play(int level)
	{
		Program.Start();
		Run("MM_Manager.levelSelection_btn " + level, "MM_Manager.closeunlockalllevels", "wait 4");
		Assert.Equal(2, Application.loadedLevel);
	}
}
