using UnityEngine;

/// <summary>
/// On each level's finish: when the jeep drives in, the finish view shows (GameManager.Update reads
/// the flag), the countdown stops, and the rate-us panel opens, whose buttons complete the level.
/// </summary>
public class levelCompleteInvoker : MonoBehaviour
{
	public static bool finsihedtriggered;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && !finsihedtriggered)
		{
			finsihedtriggered = true;
			// Stopped here, so the rating reads the time left at the finish.
			Timer_Script.startcountdown = false;
			Invoke("showrateus", 1.5f);
		}
	}

	void showrateus()
	{
		GameManager.instance.Rateus_panel.SetActive(true);
	}
}
