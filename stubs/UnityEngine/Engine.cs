// Stand-in for the Unity engine: the frame loop. The host (the example, the tests) loads scenes,
// runs frames, presses keys and lets objects touch; the engine calls the scripts' Start, Update,
// invoked methods and OnTriggerEnter, and prints what a script throws, as Unity's console does.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		// One frame is 1/60 s of real time.
		public const float FrameTime = 1f / 60f;

		static readonly List<GameObject> objects = new List<GameObject>();

		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		// The scaled clock that Invoke runs on.
		static double clock;

		static int pendingLevel = -1;

		static KeyCode? nextKey;

		internal static KeyCode? key;

		public static bool quit;

		internal static void Add(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		// Every object of the loaded scene and every kept one, in the order they were made.
		public static GameObject[] Objects()
		{
			return objects.ToArray();
		}

		internal static void Destroy(GameObject gameObject)
		{
			while (gameObject.transform.childCount > 0)
			{
				Destroy(gameObject.transform.GetChild(0).gameObject);
			}
			gameObject.transform.SetParent(null);
			objects.Remove(gameObject);
			invokes.RemoveAll(i => i.target.gameObject == gameObject);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add((target, method, clock + delay));
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && i.method == method);
		}

		internal static void RequestLoad(int level)
		{
			pendingLevel = level;
		}

		// Forgets every object, pending call and setting of the engine, as at a new start.
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			clock = 0;
			pendingLevel = -1;
			nextKey = key = null;
			quit = false;
			Time.timeScale = 1;
			RenderSettings.skybox = null;
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			EventSystems.EventSystem.current = null;
		}

		// Drops every object that is not kept by DontDestroyOnLoad and builds the scene at that index.
		public static void Load(int level)
		{
			pendingLevel = -1;
			foreach (GameObject gameObject in Objects())
			{
				if (gameObject.transform.parent == null && !gameObject.kept)
				{
					Destroy(gameObject);
				}
			}
			Application.loadedLevel = level;
			RenderSettings.skybox = null;
			SceneManager.Build(level);
		}

		public static void Press(KeyCode pressed)
		{
			nextKey = pressed;
		}

		// Each script on either object gets OnTriggerEnter with the other's Collider.
		public static void Touch(GameObject a, GameObject b)
		{
			Send(a, b.GetComponent<Collider>());
			Send(b, a.GetComponent<Collider>());
		}

		static void Send(GameObject gameObject, Collider other)
		{
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					Call(behaviour, "OnTriggerEnter", other);
				}
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			key = nextKey;
			nextKey = null;
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			bool starting = true;
			while (starting)
			{
				starting = false;
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (!behaviour.started)
					{
						behaviour.started = starting = true;
						Call(behaviour, "Start");
					}
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started)
				{
					Call(behaviour, "Update");
				}
			}
			invokes.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (var call in invokes.ToArray())
			{
				if (call.due <= clock + 1e-6 && invokes.Remove(call))
				{
					Call(call.target, call.method);
				}
			}
			if (pendingLevel >= 0)
			{
				Load(pendingLevel);
			}
			key = null;
		}

		// The behaviours on objects that are active in the hierarchy, in the order they were made.
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject gameObject in Objects())
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour behaviour)
						{
							found.Add(behaviour);
						}
					}
				}
			}
			return found;
		}

		// Calls a method of a script by name, public or not, as Unity finds its messages.
		public static void Call(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null || info.GetParameters().Length != args.Length)
			{
				return;
			}
			try
			{
				info.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}
}
