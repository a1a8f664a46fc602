/*
 * Restores the level-select scroll position when the object starts. It reads the stored "levels"
 * integer from PlayerPrefs and, for each stored value from 1 to 29, writes a fixed position to the
 * Scrollbar on the same GameObject. Any other stored value leaves the scrollbar where the scene
 * put it.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Needs a Scrollbar component on the same GameObject. GetComponent is called only inside a matched
/// branch, so a missing Scrollbar causes an error only when a handled level is stored.
/// </summary>
public class LevelSelector : MonoBehaviour


{
    /// <summary>
    /// Runs once, before the object's first frame, so the position is already set when the menu
    /// appears.
    /// </summary>
    void Start()
    {
        // Debug log. The value and text are joined with no space, so a stored 3 prints "3is the
        // new one".
        print(PlayerPrefs.GetInt("levels") + "is the new one");

        // Each check re-reads PlayerPrefs, and they are separate ifs rather than else-if. Nothing
        // writes the key in between, so at most one branch fires. A missing key reads as 0 and
        // matches none.
        if (PlayerPrefs.GetInt("levels") == 1)
          {
            GetComponent<Scrollbar>().value = 0.02695639f;

          }
          if (PlayerPrefs.GetInt("levels") == 2)
             {
            GetComponent<Scrollbar>().value = 0.06978484f;

          }
          if (PlayerPrefs.GetInt("levels") == 3)
             {
            GetComponent<Scrollbar>().value = 0.1119575f;

          }
          if (PlayerPrefs.GetInt("levels") == 4)
             {
            GetComponent<Scrollbar>().value = 0.1398587f;

          }
          if (PlayerPrefs.GetInt("levels") == 5)
             {
            GetComponent<Scrollbar>().value = 0.1881266f;

          }
          if (PlayerPrefs.GetInt("levels") == 6)
             {
            GetComponent<Scrollbar>().value = 0.2157712f;

          }
          if (PlayerPrefs.GetInt("levels") == 7)
             {
            GetComponent<Scrollbar>().value = 0.2486944f;

          }
          if (PlayerPrefs.GetInt("levels") == 8)
             {
            GetComponent<Scrollbar>().value = 0.285412f;

          }
          if (PlayerPrefs.GetInt("levels") == 9)
             {
            GetComponent<Scrollbar>().value = 0.3261422f;

          }
          if (PlayerPrefs.GetInt("levels") == 10)
             {
            GetComponent<Scrollbar>().value = 0.3569238f;

          }
          if (PlayerPrefs.GetInt("levels") == 11)
             {
            GetComponent<Scrollbar>().value = 0.3952743f;

          }
          if (PlayerPrefs.GetInt("levels") == 12)
             {
            GetComponent<Scrollbar>().value = 0.4250019f;

          }
          if (PlayerPrefs.GetInt("levels") == 13)
             {
            GetComponent<Scrollbar>().value = 0.4654727f;

          }
          if (PlayerPrefs.GetInt("levels") == 14)
             {
            GetComponent<Scrollbar>().value = 0.4920753f;

          }
          if (PlayerPrefs.GetInt("levels") == 15)
             {
            GetComponent<Scrollbar>().value = 0.5506803f;

          }
          if (PlayerPrefs.GetInt("levels") == 16)
             {
            GetComponent<Scrollbar>().value = 0.5918775f;

          }
          if (PlayerPrefs.GetInt("levels") == 17)
             {
            GetComponent<Scrollbar>().value = 0.5929078f;

          }
          if (PlayerPrefs.GetInt("levels") == 18)
             {
            GetComponent<Scrollbar>().value = 0.6306325f;

          }
          if (PlayerPrefs.GetInt("levels") == 19)
             {
            GetComponent<Scrollbar>().value = 0.6929425f;

          }
          if (PlayerPrefs.GetInt("levels") == 20)
             {
            GetComponent<Scrollbar>().value = 0.7352355f;

          }
          if (PlayerPrefs.GetInt("levels") == 21)
             {
            GetComponent<Scrollbar>().value = 0.7638538f;

          }
          if (PlayerPrefs.GetInt("levels") == 22)
             {
            GetComponent<Scrollbar>().value = 0.7953371f;

          }
          if (PlayerPrefs.GetInt("levels") == 23)
             {
            GetComponent<Scrollbar>().value = 0.8251597f;

          }
          if (PlayerPrefs.GetInt("levels") == 24)
             {
            GetComponent<Scrollbar>().value = 0.8785256f;

          }
          if (PlayerPrefs.GetInt("levels") == 25)
             {
            GetComponent<Scrollbar>().value = 0.9071025f;

          }
          if (PlayerPrefs.GetInt("levels") == 26)
             {
            GetComponent<Scrollbar>().value = 0.9422144f;

          }
          if (PlayerPrefs.GetInt("levels") == 27)
             {
            GetComponent<Scrollbar>().value = 0.9711751f;

          }
          // From level 1 up to 28 the positions rise with the level number, so a higher level
          // scrolls further along, and level 28 sets 1.
          if (PlayerPrefs.GetInt("levels") == 28)
             {
            GetComponent<Scrollbar>().value = 1f;

          }
          // Level 29 is the last value handled. A stored 30 or more, or a negative value, changes
          // nothing.
          if (PlayerPrefs.GetInt("levels") == 29)
             {
            GetComponent<Scrollbar>().value = 1.2f;

          }
        
    }
}
