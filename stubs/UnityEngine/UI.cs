// Stand-in for the Unity engine: the UI components, the event system and the scene list.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = Color.white;

		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Scrollbar : Component
	{
		float _value;

		// Clamped to 0..1.
		public float value
		{
			get { return _value; }
			set { _value = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;

		// The object that the last click or selection picked.
		public GameObject currentSelectedGameObject;

		void Start()
		{
			current = this;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scenes of the build, by build index: each is a method that creates that scene's objects.
	public static class SceneManager
	{
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		public static void Register(int buildIndex, Action build)
		{
			scenes[buildIndex] = build;
		}

		internal static void Build(int buildIndex)
		{
			scenes[buildIndex]();
		}
	}
}
