// The example: does the engine's part for the game's scripts. It registers and loads the scenes,
// then reads one command a line from standard input and runs one frame after each (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	// Registers the scenes by build index, loads the main menu and runs its first frame.
	public static void Start()
	{
		SceneManager.Register(Scenes.MenuScene, Scenes.Menu);
		SceneManager.Register(Scenes.GameplayScene, Scenes.Gameplay);
		Engine.Load(Scenes.MenuScene);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		if (words[0] == "")
		{
			return;
		}
		try
		{
			Command(words[0], arg);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
		{
			Console.WriteLine(line + ": " + e.Message);
		}
		Engine.Frame();
		// What the screen shows once the frame has run.
		if (words[0] == "show")
		{
			Console.Write(Show());
		}
	}

	static void Command(string command, string arg)
	{
		switch (command)
		{
			case "show":
				break;
			case "select":
				EventSystem.current.currentSelectedGameObject = Found(arg);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(arg));
				break;
			case "wait":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "touch":
				Engine.Touch(GameObject.FindGameObjectWithTag("Player"), Found(arg));
				break;
			case "speed":
				GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().speed = float.Parse(arg, CultureInfo.InvariantCulture);
				break;
			default:
				Click(command, arg);
				break;
		}
	}

	static GameObject Found(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
	}

	// A click on a button wired to a public method of the active script, with its one argument.
	static void Click(string command, string arg)
	{
		string[] parts = command.Split('.');
		Type type = parts.Length == 2 ? typeof(GameManager).Assembly.GetType(parts[0]) : null;
		MonoBehaviour script = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as MonoBehaviour;
		MethodInfo method = script?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
		if (method == null)
		{
			Console.WriteLine("no active script method " + command);
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] args = parameters.Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		Engine.Call(script, method.Name, args);
	}

	// The loaded scene, the engine's settings and each active object with its UI value and turn.
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("scene " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", skybox " + (RenderSettings.skybox?.name ?? "none")
			+ ", audio paused " + AudioListener.pause);
		foreach (GameObject root in Engine.Objects().Where(o => o.transform.parent == null))
		{
			Describe(root, 1, text);
		}
		return text.ToString();
	}

	static void Describe(GameObject gameObject, int depth, StringBuilder text)
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		text.Append(new string(' ', 2 * depth) + gameObject.name);
		Text label = gameObject.GetComponent<Text>();
		Image image = gameObject.GetComponent<Image>();
		Button button = gameObject.GetComponent<Button>();
		Scrollbar scrollbar = gameObject.GetComponent<Scrollbar>();
		Slider slider = gameObject.GetComponent<Slider>();
		AudioSource audio = gameObject.GetComponent<AudioSource>();
		if (label != null) text.Append(" text \"" + label.text + "\"");
		if (image != null) text.Append(" colour " + image.color + " fill " + image.fillAmount);
		if (button != null) text.Append(" interactable " + button.interactable);
		if (scrollbar != null) text.Append(" value " + scrollbar.value);
		if (slider != null) text.Append(" value " + slider.value);
		if (audio != null) text.Append(" clip " + audio.clip + (audio.isPlaying ? " playing" : ""));
		if (!gameObject.transform.rotation.Equals(Quaternion.identity)) text.Append(" rotation " + gameObject.transform.eulerAngles);
		text.AppendLine();
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			Describe(gameObject.transform.GetChild(i).gameObject, depth + 1, text);
		}
	}
}
