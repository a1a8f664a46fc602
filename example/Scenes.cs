// The game's two scenes, built in code as the scene files would build them: Fill wires each public
// field of a script to a new object named after the field, and each builder adds only what the
// scripts need beyond that (arrays, children, tags, components, the panels shown, positions).
using System;
using System.Linq;
using System.Reflection;
using Sdkbox;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	public const int MenuScene = 1;
	public const int GameplayScene = 2;

	// A new script on an object of its own, with its fields filled: a GameObject field gets a hidden
	// object, a component field a shown object holding that component, an asset field a named asset.
	static T Script<T>(string name) where T : MonoBehaviour
	{
		T script = new GameObject(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(GameObject))
			{
				GameObject gameObject = new GameObject(field.Name);
				gameObject.SetActive(false);
				field.SetValue(script, gameObject);
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
			}
			else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(script, asset);
			}
		}
		return script;
	}

	static void Show(params GameObject[] objects)
	{
		foreach (GameObject gameObject in objects)
		{
			gameObject.SetActive(true);
		}
	}

	// Puts objects (or the objects of components) inside a parent.
	static void Into(GameObject parent, params UnityEngine.Object[] children)
	{
		foreach (UnityEngine.Object child in children)
		{
			(child is Component component ? component.gameObject : (GameObject)child).transform.SetParent(parent.transform);
		}
	}

	static GameObject Child(GameObject parent, string name, bool shown = true, string tag = "Untagged")
	{
		GameObject child = new GameObject(name);
		child.tag = tag;
		child.SetActive(shown);
		child.transform.SetParent(parent?.transform);
		return child;
	}

	static GameObject[] Row(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Child(null, name + i, false)).ToArray();
	}

	// Scene 1: the main menu, the vehicle shop, the level list and the store.
	public static void Menu()
	{
		MM_Manager menu = Script<MM_Manager>("MM_Manager");
		Show(menu.Mainmenu_panel, menu.soundonimg, menu.levelsObject, menu.removeadsbtn, menu.unlockalllevelsbtn1,
			menu.unlockalllevelsbtn2, menu.unlockallcars1, menu.unlockallcars2, menu.unlockcars_levelsbtn);
		Into(menu.Mainmenu_panel, menu.totalstars, menu.coinsmenu);
		Into(menu.selection_panel, menu.coins, menu.speedslider, menu.handlerslider, menu.brakesslider, menu.vehicleprice,
			menu.buybutton, menu.playbutton, menu.Lock);
		Into(menu.settingpanel, menu.steeringimg, menu.tiltimg, menu.arrowing, menu.soundonimg, menu.soundoffimag);
		Into(menu.inappspanel, menu.removeadsbtn, menu.unlockalllevelsbtn1, menu.unlockalllevelsbtn2, menu.unlockallcars1,
			menu.unlockallcars2, menu.unlockcars_levelsbtn);
		Into(menu.levels_panel, menu.levelsObject);
		menu.Bikes = Row("bike", 5);
		menu.CarNames = Row("carname", 5);
		for (int i = 1; i <= 31; i++)
		{
			Child(menu.levelsObject, "level" + i).AddComponent<Button>().interactable = false;
		}
		menu.Levels = Enumerable.Range(0, 30).Select(i => menu.levelsObject.transform.GetChild(i).gameObject).ToArray();

		GameObject scroll = Child(menu.levels_panel, "levelscroll");
		scroll.AddComponent<Scrollbar>();
		scroll.AddComponent<LevelSelector>();

		// The store plug-in and its handler on one object, the callbacks wired as in the inspector.
		GameObject store = new GameObject("Store");
		IAP iap = store.AddComponent<IAP>();
		PurchaseHandler handler = store.AddComponent<PurchaseHandler>();
		handler.messageText = Child(store, "messageText").AddComponent<Text>();
		iap.products = typeof(PurchaseHandler).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Where(f => f.FieldType == typeof(string)).Select(f => new Product { name = (string)f.GetValue(null) }).ToList();
		iap.onInitialized = handler.onInitialized;
		iap.onSuccess = handler.onSuccess;
		iap.onFailure = handler.onFailure;
		iap.onRestored = handler.onRestored;
		iap.onProductRequestSuccess = handler.onProductRequestSuccess;
		iap.onProductRequestFailure = handler.onProductRequestFailure;
		iap.onRestoreComplete = handler.onRestoreComplete;

		new GameObject("EventSystem").AddComponent<EventSystem>();
	}

	// Scene 2: the level chosen in the menu, with the jeep chosen in the shop.
	public static void Gameplay()
	{
		GameManager game = Script<GameManager>("GameManager");
		Show(game.gameplay_panel, game.water, game.lvlpos, game.levels, game.respawnpoint_mainobj, game.rcccam,
			game.racebreakobj, game.directionalobj, game.unlockallcarsbtn);
		Into(game.gameplay_panel, game.carspeedtext, game.levelcoins_text, game.availablestars, game._gear, game.forward,
			game.reverse, game.racebreakobj, game.directionalobj, game.steering, game.left, game.right, game.brk, game.rce);
		Into(game.levelcomplete_panel, game.levelcoinsearned, game.star1, game.star2, game.star3, game.unlockallcarsbtn);
		Into(game.levelfailed_panel, game.levelfailcoins_text);
		Into(game.Rivival_panel, game.availablestarsR);
		Into(game.Rateus_panel, game.starstofill, game.thankyoubtn, game.ratesubtn);
		Into(game.Csetting_panel, game.leftselector, game.rightselector);
		game.secondary = new Color(1, 0.6f, 0, 1);
		game.forward.gameObject.AddComponent<Image>();
		game.reverse.gameObject.AddComponent<Image>();
		game.starstofill.AddComponent<Image>().fillAmount = 0;
		game.starstofill.SetActive(true);
		game.water.AddComponent<MeshRenderer>();
		game.rcccam.AddComponent<RCC_Camera>();
		new GameObject("hbrake").AddComponent<RCC_UIController>().tag = "hbrake";
		game.GameplaySounds = Enumerable.Range(1, 5).Select(i => new AudioClip { name = "track" + i }).ToArray();
		game.steeringposleft.transform.position = new Vector3(-300, -150, 0);
		game.steeringposright.transform.position = new Vector3(300, -150, 0);

		game.jeeps = Row("jeep", 5);
		foreach (GameObject jeep in game.jeeps)
		{
			jeep.tag = "Player";
			jeep.AddComponent<RCC_CarControllerV3>();
			jeep.AddComponent<Rigidbody>();
			jeep.AddComponent<Collider>();
			jeep.AddComponent<PlayerScript>();
		}

		// One child a level in each of lvlpos, levels and respawnpoint_mainobj, in level order.
		for (int level = 1; level <= 30; level++)
		{
			GameObject start = Child(game.lvlpos, "start" + level, false);
			start.transform.position = new Vector3(0, 0, level * 1000);
			start.transform.rotation = Quaternion.Euler(-5, 0, 2.5f);

			GameObject course = Child(game.levels, "level" + level, false);
			Child(course, "finishview", false);
			for (int i = 1; i <= 3; i++)
			{
				Child(course, "coin" + i, true, "coin").AddComponent<Collider>();
			}
			GameObject finish = Child(course, "finish");
			finish.AddComponent<Collider>();
			finish.AddComponent<levelCompleteInvoker>();

			GameObject checkpoints = Child(game.respawnpoint_mainobj, "checkpoints" + level, false);
			for (int i = 1; i <= 2; i++)
			{
				GameObject checkpoint = Child(checkpoints, "checkpoint" + i, true, "Respawn");
				checkpoint.AddComponent<Collider>();
				checkpoint.transform.position = new Vector3(0, 0, level * 1000 + i * 300);
			}
		}

		Help help = Script<Help>("Help");
		Show(help.hand, help.helptext);
		Into(help.helppanel, help.hand, help.helptext);
		for (int i = 0; i < 12; i++)
		{
			Child(help.hand, "hand" + i, false);
			Child(help.helptext, "helptext" + i, false);
		}

		Timer_Script timer = Script<Timer_Script>("Timer");
		timer.leveltime = 90;
		Into(game.gameplay_panel, timer.timer_text);

		Angleroationx xdial = Script<Angleroationx>("xdial");
		Anglerotationz zdial = Script<Anglerotationz>("zdial");
		Into(game.gameplay_panel, xdial, xdial.xtext, zdial, zdial.ztext);
	}
}
