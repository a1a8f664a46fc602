using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's countdown in whole seconds. Help starts it; when it reaches 0 the revival panel
/// opens, and a revival adds 10 seconds so it goes on from there.
/// </summary>
public class Timer_Script : MonoBehaviour
{
	public static int Count;
	public static bool startcountdown;

	// Seconds the level gives, set in the scene.
	public int leveltime;
	public Text timer_text;

	float elapsed;

	void Start()
	{
		Count = leveltime;
	}

	void Update()
	{
		if(startcountdown && Count > 0)
		{
			// Time.deltaTime is game time, so a slowed time scale slows the countdown too.
			elapsed += Time.deltaTime;
			if(elapsed >= 1)
			{
				elapsed -= 1;
				Count--;
				if(Count == 0)
				{
					GameManager.instance.Rivival_panel.SetActive(true);
					GameManager.instance.updatelives2();
				}
			}
		}
		timer_text.text = Count.ToString();
	}
}
