using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Advertisements.Android;


public class Angleroationx : MonoBehaviour {
public GameObject veh;
public Text xtext ;
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
		veh = GameObject.FindGameObjectWithTag ("Player");
		// The vehicle's pitch in degrees, which the dial takes as its own turn.
		float pitch=veh.transform.eulerAngles.x;
		
		
		gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x,gameObject.transform.eulerAngles.y,pitch);
		// Euler angles run 0 to 360, so a -5 tilt reads 355.
		int degrees = (int)veh.transform.eulerAngles.x;

			xtext.text = degrees.ToString ();
	
    }
}
