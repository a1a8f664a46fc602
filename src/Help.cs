/*
 * Runs a one-time tutorial: while PlayerPrefs "Help" is 0, it shows child Counter of hand and
 * helptext. Each Okey press hides the current pair and shows the next. After the last step it
 * closes the panel, starts the countdown and saves Help=1, so later runs skip straight to the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Help : MonoBehaviour
{
    public GameObject hand;
    public GameObject helptext;

    /// <summary>
    /// Indexes steps 0 to 11, so hand and helptext each need at least twelve children.
    /// </summary>
    public int Counter;

    public GameObject helppanel;

    void Start()
    {
        if(PlayerPrefs.GetInt("Help",0) == 0)
        {
            helppanel.SetActive(true);
            Counter = 0;
            hand.transform.GetChild(Counter).gameObject.SetActive(true);
            helptext.transform.GetChild(Counter).gameObject.SetActive(true);
        }
        else if(PlayerPrefs.GetInt("Help",0) == 1)
        {
            Timer_Script.startcountdown = true;
        }
    }

   public void Okey()
    {
        Counter++;

        // For example, when Counter becomes 11 the last step shows; the next press makes it 12,
        // which hides step 11 and finishes the tutorial.
        if(Counter < 12)
        {
            hand.transform.GetChild(Counter - 1).gameObject.SetActive(false);
            helptext.transform.GetChild(Counter - 1).gameObject.SetActive(false);
            hand.transform.GetChild(Counter).gameObject.SetActive(true);
            helptext.transform.GetChild(Counter).gameObject.SetActive(true);                
        }

        else if(Counter > 11)
        {
            hand.transform.GetChild(Counter -1 ).gameObject.SetActive(false);
            helptext.transform.GetChild(Counter - 1).gameObject.SetActive(false);
            helppanel.SetActive(false);
            Timer_Script.startcountdown = true;
            PlayerPrefs.SetInt("Help",1);
        }
    }


    public void testbtn()
    {
        GameManager.instance.help_panel.SetActive(true);
    }


}
