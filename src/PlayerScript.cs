using UnityEngine;

/// <summary>
/// On each jeep: counts the coins and checkpoints that the jeep drives into.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	public static PlayerScript instance;

	public int coinscounter;

	// How many checkpoints were reached; GameManager respawns at checkpoint child counter-1.
	public int respawnpoint_counter;

	void Start()
	{
		instance = this;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "coin")
		{
			coinscounter++;
			other.gameObject.SetActive(false);
			GameManager.instance.levelcoins_text.text = coinscounter.ToString();
			GameManager.instance.levelfailcoins_text.text = coinscounter.ToString();
		}
		if(other.tag == "Respawn")
		{
			respawnpoint_counter++;
			other.gameObject.SetActive(false);
		}
	}

	// Saves the level's coins as "coins", which the achievements and the menu then add up.
	public void coinscollected()
	{
		PlayerPrefs.SetInt("coins", coinscounter);
	}
}
