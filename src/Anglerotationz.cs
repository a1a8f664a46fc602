using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Android;

public class Anglerotationz : MonoBehaviour
{
	public GameObject veh;
	public float currntz;
	public Text ztext;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        veh = GameObject.FindGameObjectWithTag("Player");
        // The vehicle's roll in degrees, which the dial takes as its own turn.
        float roll = veh.transform.eulerAngles.z;


        gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, roll);

	
		// The cast truncates toward zero, so 359.7 degrees shows as 359.
		int degrees = (int)veh.transform.eulerAngles.z;

			ztext.text = degrees.ToString ();

    }
}
