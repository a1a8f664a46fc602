/*
 * Grants in-game rewards for store purchases made through the Sdkbox IAP component.
 * PurchaseHandler keeps one persistent instance, finds the IAP object in the scene, and passes
 * getProducts, purchase, refresh and restore requests on to it. The IAP event handlers come back
 * into this class. onSuccess maps the purchased product's name to PlayerPrefs changes, achievement
 * calls on playServicesScript and refreshes on MM_Manager or GameManager. Every action and
 * callback is written to Unity's console and to a short rolling text buffer.
 */
using UnityEngine;
using Sdkbox;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Linq;

public class PurchaseHandler : MonoBehaviour
{
    /// <summary>
    /// Label reference assigned in the Inspector; no code in this class writes to it.
    /// </summary>
    public Text messageText;
    /// <summary>
    /// Store product identifiers; each string is the same text that onSuccess compares against
    /// product.name, so a changed id must also be changed in the matching branch there.
    /// </summary>
    public static string removeadsid = "removeads";
    public static string unlocklevelsid = "unlock_alllevels";
    public static string unlockcarsid = "unlock_allcars";
    public static string unlockcars_levelsid = "unlock_allcars_levels";

    public static string thirtytcoinsid = "thirtytcoins";
    public static string twentytcoinsid = "twentytcoins";
    public static string fourtytcoinsid = "fourtytcoins";
    public static string fiftytcoinsid = "fiftytcoins";
    public static string sixtytcoinsid = "sixtytcoins";

    public static string onttofiveid = "onttofive";
    public static string sixtotenid = "sixtoten";
    public static string eleventofifteenid = "eleventofifteen";
    public static string sixteentotwentyid = "sixteentotwenty";
    public static string twentyonetofiveid = "twentyonetofive";
    public static string twentysixtothirtyid = "twentysixtothirty";

    public static string secondcarid = "secondcar";
    public static string thirdcarid = "thirdcar";
    public static string fourthcarid = "fourthcar";
    public static string fifthcarid = "fifthcar";

    public static string thirtystarsid = "thirtystars";
    public static string sixtystarsid = "sixtystars";
    public static string hundredstarsid = "hundredstars";

    /// <summary>
    /// The IAP component found in Start; while it is null, the four request methods do nothing
    /// except what their null check allows.
    /// </summary>
    private IAP _iap;

    /// <summary>
    /// Holds recent log messages separated by newlines, trimmed by log to about MAX_LOG_LINE
    /// entries; it starts null, and appending to null in C# yields just the appended text.
    /// </summary>
    private String mLogBuffer;
    private const Int32 MAX_LOG_LINE = 5;
    
    
    /// <summary>
    /// The persistent copy kept by Start; other code can reach the handler through this static
    /// field.
    /// </summary>
    public static PurchaseHandler instance;

    void Start()
    {
        // The first handler to run Start becomes the shared instance and survives scene loads; any
        // later copy destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != instance)
                DestroyImmediate(this.gameObject);
        }
        // The lookup still runs after a duplicate's DestroyImmediate, because Start carries on
        // past the if/else.
        _iap = FindObjectOfType(typeof(IAP)) as IAP;
        if (_iap == null)
        {
            log("Failed to find IAP instance");
        }
    }

    public void getProducts()
    {
        if (_iap != null)
        {
            // The result arrives later and asynchronously through onProductRequestSuccess or
            // onProductRequestFailure, not as a return value.
            log("About to getProducts, will trigger onProductRequestSuccess event");
            _iap.getProducts();

        }
    }

    public void Purchase(String item)
    {
        if (_iap != null)
        {
            log("About to purchase " + item);
            // item should be one of the product id strings above; the outcome arrives through
            // onSuccess, onFailure or onCanceled.
            _iap.purchase(item);
        }
    }

    public void Refresh()
    {
        if (_iap != null)
        {
            log("About to refresh");
            _iap.refresh();
        }
    }

    public void Restore()
    {
        if (_iap != null)
        {
            log("About to restore");
            _iap.restore();
        }
    }

    /// <summary>
    /// Appends the message plus a newline, then drops the oldest entries when the buffer has more
    /// than MAX_LOG_LINE pieces. If NewLine is "\n", five messages give "m1\n…m5\n", which splits
    /// into 6 pieces; skipping 1 and rejoining leaves "m2\n…m5\n", so the last four messages and a
    /// trailing newline remain.
    /// </summary>
    private void log(String msg)
    {
        mLogBuffer += msg;
        mLogBuffer += Environment.NewLine;

        Int32 LogLines = mLogBuffer.Split('\n').Length;
        if (LogLines > MAX_LOG_LINE)
        {
            // This split uses NewLine's characters, so on a "\r\n" platform each line break
            // produces an extra empty piece, and the count of pieces kept is not the same as the
            // count from the '\n' split above.
            String[] SpliteBuff = mLogBuffer.Split(Environment.NewLine.ToCharArray());
            String[] LogBuff = SpliteBuff.Skip(LogLines - MAX_LOG_LINE).ToArray();
            mLogBuffer = string.Join(Environment.NewLine, LogBuff);
        }
        Debug.Log(msg);
    }


    // Implement the iap event handlers below
    public void onInitialized(bool status)
    {
        log("Init " + status);
    }

    /// <summary>
    /// Each product name is tested in its own if, not an else-if chain, so every test runs. Because
    /// the names differ, at most one branch grants a reward, and an unknown name only gets logged.
    /// All rewards are kept in PlayerPrefs.
    /// </summary>
    public void onSuccess(Product product)
    {
        log("onSuccess: " + product.name);
        if (product.name == "android.test.purchased")
        {
            // Adds 100 to "cash"; if the key has never been set, GetInt returns 0, so the result
            // is 100.
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 100);
        }
        if (product.name == "removeads")
        {

            PlayerPrefs.SetInt("Removeads", 1);


        }

        // Sets "levels" to 30 and unlocks achievements 01 through 07, the same set the six
        // level-chunk products below unlock one part at a time.
        if (product.name == "unlock_alllevels")
        {
            PlayerPrefs.SetInt("levels", 30);
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_01");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_02");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_03");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_04");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_05");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_06");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_07");

        }
        // Marks all four extra cars as owned through unlock1 to unlock4, selects car index 4, and
        // then asks MM_Manager to check car achievements; the check runs after the flags are
        // written so it sees them.
        if (product.name == "unlock_allcars")
        {
            PlayerPrefs.SetInt("unlock1", 1);

            PlayerPrefs.SetInt("unlock2", 1);

            PlayerPrefs.SetInt("unlock3", 1);

            PlayerPrefs.SetInt("unlock4", 1);

            PlayerPrefs.SetInt("car", 4);
            MM_Manager.instance.CheckCarsAchievmenttoUnlock();
        }
        // Combines the all-levels and all-cars branches: same PlayerPrefs writes and achievements,
        // then the car achievement check.
        if (product.name == "unlock_allcars_levels")
        {
            PlayerPrefs.SetInt("levels", 30);
            PlayerPrefs.SetInt("unlock1", 1);

            PlayerPrefs.SetInt("unlock2", 1);

            PlayerPrefs.SetInt("unlock3", 1);

            PlayerPrefs.SetInt("unlock4", 1);

            PlayerPrefs.SetInt("car", 4);

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_01");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_02");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_03");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_04");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_05");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_06");
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_07");
            MM_Manager.instance.CheckCarsAchievmenttoUnlock();

        }
        // Coin packs add their amount to the running "totalcoins" but write "coins" as the fixed
        // pack amount, then let GameManager check coin achievements. For example, totalcoins 50000
        // becomes 150000 here, and coins becomes 100000.
        if (product.name == "twentytcoins")
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 100000);

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_08");


            PlayerPrefs.SetInt("coins", 100000);
            GameManager.instance.checkCoinsAcheievmentsToUnlock();

        }
        if (product.name == "thirtytcoins")
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 200000);

            // This pack and the following coin packs call IncrementAchievement with the step shown
            // instead of unlocking an achievement outright.
            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_09", 5);


            PlayerPrefs.SetInt("coins", 200000);
            GameManager.instance.checkCoinsAcheievmentsToUnlock();
        }
        if (product.name == "fourtytcoins")
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 300000);

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_10", 5);


            PlayerPrefs.SetInt("coins", 300000);
            GameManager.instance.checkCoinsAcheievmentsToUnlock();
        }
        if (product.name == "fiftytcoins")
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 400000);

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_11", 10);


            PlayerPrefs.SetInt("coins", 400000);
            GameManager.instance.checkCoinsAcheievmentsToUnlock();
        }
        if (product.name == "sixtytcoins")
        {
            PlayerPrefs.SetInt("totalcoins", PlayerPrefs.GetInt("totalcoins") + 500000);

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_12", 10);


            PlayerPrefs.SetInt("coins", 500000);
            GameManager.instance.checkCoinsAcheievmentsToUnlock();
        }

        // Each level-chunk product sets its own flag, from "firstfive" to "sixthfive", before
        // calling unlocklevelinchunks, so that call can read the new flag; then it unlocks that
        // chunk's achievement.
        if (product.name == "onttofive")
        {
            PlayerPrefs.SetInt("firstfive", 1);
            MM_Manager.instance.unlocklevelinchunks();

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_01");

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_02");

        }
        if (product.name == "sixtoten")
        {

            PlayerPrefs.SetInt("secondfive", 1);
            MM_Manager.instance.unlocklevelinchunks();
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_03");

        }
        if (product.name == "eleventofifteen")
        {

            PlayerPrefs.SetInt("thirdfive", 1);
            MM_Manager.instance.unlocklevelinchunks();
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_04");

        }
        if (product.name == "sixteentotwenty")
        {

            PlayerPrefs.SetInt("fourthfive", 1);
            MM_Manager.instance.unlocklevelinchunks();
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_05");

        }
        if (product.name == "twentyonetofive")
        {

            PlayerPrefs.SetInt("fifthfive", 1);
            MM_Manager.instance.unlocklevelinchunks();
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_06");

        }
        if (product.name == "twentysixtothirty")
        {
            PlayerPrefs.SetInt("sixthfive", 1);
            MM_Manager.instance.unlocklevelinchunks();
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_07");
        }
        // Car purchases set the matching unlockN flag and make that car the selected "car" index
        // (secondcar gives 1, fifthcar gives 4); this branch alone skips the car achievement
        // check.
        if (product.name == "secondcar")
        {
            PlayerPrefs.SetInt("unlock1", 1);

            PlayerPrefs.SetInt("car", 1);


        }
        if (product.name == "thirdcar")
        {
            PlayerPrefs.SetInt("unlock2", 1);

            PlayerPrefs.SetInt("car", 2);
            MM_Manager.instance.CheckCarsAchievmenttoUnlock();

        }
        if (product.name == "fourthcar")
        {
            PlayerPrefs.SetInt("unlock3", 1);

            PlayerPrefs.SetInt("car", 3);
            MM_Manager.instance.CheckCarsAchievmenttoUnlock();
        }
        if (product.name == "fifthcar")
        {
            PlayerPrefs.SetInt("unlock4", 1);

            PlayerPrefs.SetInt("car", 4);
            MM_Manager.instance.CheckCarsAchievmenttoUnlock();

        }

        // Star packs add to the "lives" key, then show the new total in MM_Manager's totalstars
        // label; with lives at 10, this pack makes it 40.
        if (product.name == "thirtystars")
        {
            PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives") + 30);
            MM_Manager.instance.totalstars.text = PlayerPrefs.GetInt("lives").ToString();

            // Every star pack makes the same three achievement calls, whatever its size.
            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_13");

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_14", 10);


            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_15", 15);


        }

        if (product.name == "sixtystars")
        {
            PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives") + 60);
            MM_Manager.instance.totalstars.text = PlayerPrefs.GetInt("lives").ToString();

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_13");

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_14", 10);


            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_15", 15);

        }

        if (product.name == "hundredstars")
        {
            PlayerPrefs.SetInt("lives", PlayerPrefs.GetInt("lives") + 100);
            MM_Manager.instance.totalstars.text = PlayerPrefs.GetInt("lives").ToString();

            playServicesScript.UnlockAchievement("ACHIEVEMENT_ID_13");

            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_14", 10);


            playServicesScript.IncrementAchievement("ACHIEVEMENT_ID_15", 15);

        }


    }

    /// <summary>
    /// Failure, cancel and restore callbacks only log; none of them changes PlayerPrefs.
    /// </summary>
    public void onFailure(Product product, String message)
    {
        log("onFailure " + message);
    }

    public void onCanceled(Product product)
    {
        log("onCanceled product: " + product.name);
    }

    public void onRestored(Product product)
    {
        log("onRestored: " + product.name);
    }

    public void onProductRequestSuccess(Product[] products)
    {

        // Lists each product's name and price as reported by the store, one log entry per product.
        foreach (Product product in products)
        {
            log("Product: " + product.name + " price: " + product.price);
        }
    }

    public void onProductRequestFailure(String message)
    {
        log("onProductRequestFailure: " + message);
    }

    /// <summary>
    /// Restored items arrive one by one through onRestored before this final message; none of them
    /// is granted here.
    /// </summary>
    public void onRestoreComplete(String message)
    {
        log("onRestoreComplete: " + message);
    }

}
