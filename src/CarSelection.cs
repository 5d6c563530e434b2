/*
 * Drives a shop screen where a static index, Counter, picks one of the items 0 to 11 in the cars
 * array, displays it, and lets the player buy it with coins stored in PlayerPrefs under
 * TotalScore. The selection handlers only set Counter and hide every item. Update then re-shows
 * the chosen item and switches the locked, buy and equip buttons by reading that item's ownership
 * key, where 1 means owned. btn_buy checks the same key, deducts the price from TotalScore, sets
 * the key, and starts a coroutine that shows a timed result panel. back and next leave for the
 * Menu and LevelSelection scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class CarSelection : MonoBehaviour {

    /// <summary>
    /// Index of the selected item, from 0 to 11. It is static, so it is shared by every instance
    /// and keeps its value across scene loads, but Start sets it back to 0 each time this screen
    /// opens. A value outside 0 to 11 leaves every item hidden and the buttons as they were.
    /// </summary>
    public static int Counter = 0;


    [Header ("Cars")]
    [SerializeField] public GameObject[] cars;
    [Space (5f)]
    [Header ("Buttons")]
    [SerializeField] public GameObject locked;
    public GameObject buy;
    public GameObject btnEquipe;
    [Space (5f)]
    [Header ("Panels")]
    [SerializeField] public GameObject unAableToPurchase;
    /// <summary>
    /// Panel shown for two seconds by purchase_success after a completed purchase.
    /// </summary>
    public GameObject purchasesccessfully;
    public GameObject notinternet;
    [Space (5f)]
    [Header ("Others")]
    [SerializeField] public Text TotalCoins;
    public AudioClip click;
    public static int gunNo;

    /// <summary>
    /// Object named Click, found in Start. Every button handler plays the click sound through its
    /// AudioSource before doing anything else. If the scene lacks that object or the component, the
    /// handler throws before doing its work.
    /// </summary>
    private GameObject audioSource;

    /// <summary>
    /// Coin count copied from PlayerPrefs each frame and used only for the label.
    /// </summary>
    int Total;
    int seeAdd;

    // Use this for initialization
    void Start () {

        // Both coroutines wait with WaitForSeconds, which runs on scaled time, so with a time
        // scale of 0 the result panels would never close.
        Time.timeScale = 1;
        // Resetting the value makes the screen always open on item 0, even though the static value
        // survives from earlier scenes.
        Counter = 0;
        audioSource = GameObject.Find("Click");


        // Counter was just set to 0, so this block runs on every Start. It hides every item, then
        // shows the first one, which needs no purchase.
        if (Counter == 0)
        {
            foreach (var c in cars)
                c.SetActive(false);

            cars[0].SetActive(true);

            locked.SetActive(false);
            btnEquipe.SetActive(true);
            buy.SetActive(false);

        }
        // Asks the shared AdsManager for a small banner once per visit to this screen.
        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();

    }

    // Update is called once per frame
    void Update () {
        // Read fresh every frame, so coins deducted in btn_buy show up at once. A missing key
        // reads as 0.
        Total = PlayerPrefs.GetInt("TotalScore");
        TotalCoins.text = Total.ToString();



        // Item 0 has no ownership key and is treated as owned, so only the equip button shows.
        if (Counter == 0)
        {
            cars[0].SetActive(true);
            locked.SetActive(false);
            buy.SetActive(false);
            btnEquipe.SetActive(true);
        }

        // Each branch below shows cars[Counter] but hides nothing. The other items are already
        // hidden because every selection handler deactivates all items before changing Counter. An
        // ownership key of 1 shows btnEquipe. Any other value, including a missing key read as 0,
        // shows locked and buy.
        if (Counter == 1)
        {
            cars[1].SetActive(true);

            if (PlayerPrefs.GetInt("doublepistol") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            // if gun is locked

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);
                btnEquipe.SetActive(false);
            }

        }

        else if (Counter == 2)
        {
            cars[2].SetActive(true);

            if (PlayerPrefs.GetInt("cq16") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);
                btnEquipe.SetActive(false);
            }

        }

        else if (Counter == 3)
        {
            cars[3].SetActive(true);

            if (PlayerPrefs.GetInt("hmg") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);

            }

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }

        else if (Counter == 4)
        {
            cars[4].SetActive(true);

            if (PlayerPrefs.GetInt("mg4c") == 1)
            {
                locked.SetActive(false);

                buy.SetActive(false);
                btnEquipe.SetActive(true);

            }

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }


        else if (Counter == 5)
        {
            cars[5].SetActive(true);

            if (PlayerPrefs.GetInt("minigun") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);

            }

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }


        else if (Counter == 6)
        {
            cars[6].SetActive(true);

            if (PlayerPrefs.GetInt("pdr") == 1)
            {
                locked.SetActive(false);

                buy.SetActive(false);
                btnEquipe.SetActive(true);

            }

            else
            {
                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }


        else if (Counter == 8)
        {
            // Index 8 uses the shotgun key and is reached through the shotgun2() handler, which
            // sets Counter to 8.
            cars[8].SetActive(true);

            if (PlayerPrefs.GetInt("shotgun") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            else
            {

                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }

        else if (Counter == 7)
        {
            // Index 7 uses the shotgun2 key and is reached through the shotgun() handler, which
            // sets Counter to 7.
            cars[7].SetActive(true);

            if (PlayerPrefs.GetInt("shotgun2") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            else
            {

                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }


        else if (Counter == 9)
        {
            cars[9].SetActive(true);

            if (PlayerPrefs.GetInt("smg") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);

            }

            else
            {

                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }

        else if (Counter == 10)
        {
            cars[10].SetActive(true);

            if (PlayerPrefs.GetInt("smg3") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            else
            {

                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }

        else if (Counter == 11)
        {
            cars[11].SetActive(true);

            if (PlayerPrefs.GetInt("thumper") == 1)
            {
                locked.SetActive(false);
                buy.SetActive(false);
                btnEquipe.SetActive(true);
            }

            else
            {

                locked.SetActive(true);
                buy.SetActive(true);

                btnEquipe.SetActive(false);

            }

        }



    }


    /// <summary>
    /// Buys the selected item. If its key is not already 1 and TotalScore is at least the price, it
    /// subtracts the price, stores the new total, sets the key to 1 and starts purchase_success.
    /// Otherwise it shows unAableToPurchase and starts unable_purchase. Example: with 3000 coins
    /// and Counter 3, priced at 3000, the total becomes 0 and hmg becomes 1; with 2999 the total
    /// stays unchanged. Already-owned items and item 0 only play the click.
    /// </summary>
    public void btn_buy()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Prices by index are 1: 500, 2: 2500, 3: 3000, 4: 2700, 5: 3500, 6: 2300, 7: 1700, 8:
        // 2000, 9: 1100, 10: 1400, 11: 800. The checks are separate ifs, but Counter does not
        // change inside them, so at most one of them runs.
        if (Counter == 1)
            if (PlayerPrefs.GetInt("doublepistol") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 500)
                {
                    // score was read before the comparison, and the branch requires at least the
                    // price, so the stored total never drops below zero here.
                    score = score - 500;

                    PlayerPrefs.SetInt("TotalScore", score);

                    // Setting the key makes Update switch to the equip button on its next run,
                    // before the success panel closes.
                    PlayerPrefs.SetInt("doublepistol", 1);

                    // The coroutine is started by name, so renaming the method breaks this call at
                    // run time rather than at compile time.
                    StartCoroutine("purchase_success");
                }

                else
                {
                    // The panel is shown here and closed by the coroutine. A second tap within two
                    // seconds starts another timer, and whichever timer finishes first hides the
                    // panel.
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }

        if (Counter == 2)
            if (PlayerPrefs.GetInt("cq16") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 2500)
                {
                    score = score - 2500;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("cq16", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }
        if (Counter == 3)
            if (PlayerPrefs.GetInt("hmg") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 3000)
                {
                    score = score - 3000;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("hmg", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }
        if (Counter == 4)
            if (PlayerPrefs.GetInt("mg4c") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 2700)
                {
                    score = score - 2700;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("mg4c", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }

        if (Counter == 5)
            if (PlayerPrefs.GetInt("minigun") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 3500)
                {
                    score = score - 3500;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("minigun", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }
        if (Counter == 6)
            if (PlayerPrefs.GetInt("pdr") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 2300)
                {
                    score = score - 2300;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("pdr", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");
                }
            }



        if (Counter == 8)
            if (PlayerPrefs.GetInt("shotgun") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 2000)
                {
                    score = score - 2000;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("shotgun", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }
        if (Counter == 7)
            if (PlayerPrefs.GetInt("shotgun2") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 1700)
                {
                    score = score - 1700;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("shotgun2", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }


        if (Counter == 9)
            if (PlayerPrefs.GetInt("smg") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 1100)
                {
                    score = score - 1100;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("smg", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }

        if (Counter == 10)
            if (PlayerPrefs.GetInt("smg3") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 1400)
                {
                    score = score - 1400;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("smg3", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }

        if (Counter == 11)
            if (PlayerPrefs.GetInt("thumper") == 1)
            {
            }
            else
            {
                int score = PlayerPrefs.GetInt("TotalScore");

                if (PlayerPrefs.GetInt("TotalScore") >= 800)
                {
                    score = score - 800;

                    PlayerPrefs.SetInt("TotalScore", score);

                    PlayerPrefs.SetInt("thumper", 1);

                    StartCoroutine("purchase_success");
                }

                else
                {
                    unAableToPurchase.SetActive(true);
                    StartCoroutine("unable_purchase");

                }
            }

    }

    /// <summary>
    /// Shows the success panel for two seconds of scaled time, then hides it and the buy button.
    /// </summary>
    IEnumerator purchase_success()
    {
        purchasesccessfully.SetActive(true);
        yield return new WaitForSeconds(2);
        buy.SetActive(false);
        purchasesccessfully.SetActive(false);
    }

    /// <summary>
    /// Only hides the panel; btn_buy shows it before starting this coroutine.
    /// </summary>
    IEnumerator unable_purchase()
    {
        yield return new WaitForSeconds(2);
        unAableToPurchase.SetActive(false);
    }
    /// <summary>
    /// Plays the click, then loads Menu. LoadScene takes effect only in the next frame, so the
    /// AdsManager call after it still runs.
    /// </summary>
    public void back()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("Menu");
        AdsManager.Instance.BackPress1();
    }

    /// <summary>
    /// Leaves for LevelSelection; the static Counter keeps the last selection across the load.
    /// </summary>
    public void next()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);

        SceneManager.LoadScene("LevelSelection");

    }

    /// <summary>
    /// Each selection handler plays the click, sets Counter and hides every item, and Update shows
    /// the chosen item and its buttons on its next run. A new item therefore needs a handler, an
    /// Update branch and a btn_buy branch that all use the same index.
    /// </summary>
    public void revolver()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 0;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void double_pistol()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 1;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void cq_16()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 2;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void hmg()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 3;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void mg_4c()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 4;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void minigun()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 5;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void pdr()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 6;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void shotgun()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 7;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void shotgun2()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 8;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void smg()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 9;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void smg3()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 10;

        foreach (var c in cars)
            c.SetActive(false);

    }

    public void thumper()
    {

        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        Counter = 11;

        foreach (var c in cars)
            c.SetActive(false);

    }
}
