/*
 * Drives the level-select screen. On load it turns per-level unlock flags from PlayerPrefs into UI
 * state, then waits for the player to pick a level. Start walks the keys Lv2 to Lv29 in ascending
 * order. For each open level it hides that level's lock, paints the previous popup green and
 * leaves one animation running on the newest open popup. Levels stores the pick in the static
 * LevelOn and reveals btn_goahead. next shows the loading panel and runs gameplay, which requests
 * an interstitial and loads GamePlay two seconds later, while Update shows the image matching
 * CarSelection.Counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public GameObject Loading;
	public GameObject btn_goahead;
    /// <summary>
    /// Lock overlays for levels 2 to 28, one field each; Start hides l{n} when the key Lv{n} is 1.
    /// Level 1 has no field, so nothing here ever locks it.
    /// </summary>
    public GameObject l2, l3, l4, l5, l6, l7, l8, l9, l10, l11, l12, l13, l14, l15, l16, l17, l18, l19, l20, l21, l22, l23, l24, l25, l26, l27, l28;
    /// <summary>
    /// Indexed by level number minus one, so imgpopup[n-1] belongs to level n. Start reaches index
    /// 27, so the array needs at least 28 entries, each with an Animator and an Image.
    /// </summary>
    public GameObject[] imgpopup;
    public Sprite green_popup;
    /// <summary>
    /// Indexed directly by CarSelection.Counter; Update reaches index 11, so 12 entries are needed
    /// for Counter to go that high.
    /// </summary>
    public GameObject[] gun_img_array;
    /// <summary>
    /// Static, so the chosen level survives the scene load started in gameplay; it holds whatever
    /// number the UI passed to Levels.
    /// </summary>
    public static int LevelOn;
    public AudioClip click;
    /// <summary>
    /// Shared click player, found by name in Start. If no active object is named Click, Find
    /// returns null and every handler's click sound throws.
    /// </summary>
    GameObject audioSource;

    void Start()
    {
        // The wait in gameplay runs on scaled time, so a scale of 0 left over from an earlier
        // scene would stop GamePlay from ever loading.
        Time.timeScale = 1f;
        // Hidden until a level is picked through Levels.
        btn_goahead.SetActive(false);
        audioSource = GameObject.Find("Click");

        // Lv{n} holds 1 once level n is open, and GetInt returns 0 for a missing key, so a fresh
        // install keeps every lock shown. Each block hides lock n, marks popup n-2 green as done
        // and moves the single running animation to popup n-1.
        if (PlayerPrefs.GetInt("Lv2") == 1)
        {
            l2.SetActive(false);

            // Stopping every animator before enabling one keeps exactly one popup animating, and
            // because blocks run in ascending order the highest open level wins. Example: with Lv2
            // and Lv3 set, l2 and l3 are hidden, imgpopup[0] and [1] are green, and only
            // imgpopup[2] animates.
            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[1].GetComponent<Animator>().enabled = true;
            imgpopup[0].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv3") == 1)
        {
            l3.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[2].GetComponent<Animator>().enabled = true;
            imgpopup[1].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv4") == 1)
        {
            l4.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[3].GetComponent<Animator>().enabled = true;
            imgpopup[2].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv5") == 1)
        {
            l5.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[4].GetComponent<Animator>().enabled = true;
            imgpopup[3].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv6") == 1)
        {
            l6.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[5].GetComponent<Animator>().enabled = true;
            imgpopup[4].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv7") == 1)
        {
            l7.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[6].GetComponent<Animator>().enabled = true;
            imgpopup[5].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv8") == 1)
        {
            l8.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[7].GetComponent<Animator>().enabled = true;
            imgpopup[6].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv9") == 1)
        {
            l9.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[8].GetComponent<Animator>().enabled = true;
            imgpopup[7].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv10") == 1)
        {
            l10.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[9].GetComponent<Animator>().enabled = true;
            imgpopup[8].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv11") == 1)
        {
            l11.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[10].GetComponent<Animator>().enabled = true;
            imgpopup[9].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv12") == 1)
        {
            l12.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[11].GetComponent<Animator>().enabled = true;
            imgpopup[10].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv13") == 1)
        {
            l13.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[12].GetComponent<Animator>().enabled = true;
            imgpopup[11].GetComponent<Image>().sprite = green_popup;
        }

        if (PlayerPrefs.GetInt("Lv14") == 1)
        {
            l14.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[13].GetComponent<Animator>().enabled = true;
            imgpopup[12].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv15") == 1)
        {
            l15.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[14].GetComponent<Animator>().enabled = true;
            imgpopup[13].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv16") == 1)
        {
            l16.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[15].GetComponent<Animator>().enabled = true;
            imgpopup[14].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv17") == 1)
        {
            l17.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[16].GetComponent<Animator>().enabled = true;
            imgpopup[15].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv18") == 1)
        {
            l18.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[17].GetComponent<Animator>().enabled = true;
            imgpopup[16].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv19") == 1)
        {
            l19.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[18].GetComponent<Animator>().enabled = true;
            imgpopup[17].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv20") == 1)
        {
            l20.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[19].GetComponent<Animator>().enabled = true;
            imgpopup[18].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv21") == 1)
        {
            l21.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[20].GetComponent<Animator>().enabled = true;
            imgpopup[19].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv22") == 1)
        {
            l22.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[21].GetComponent<Animator>().enabled = true;
            imgpopup[20].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv23") == 1)
        {
            l23.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[22].GetComponent<Animator>().enabled = true;
            imgpopup[21].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv24") == 1)
        {
            l24.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[23].GetComponent<Animator>().enabled = true;
            imgpopup[22].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv25") == 1)
        {
            l25.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[24].GetComponent<Animator>().enabled = true;
            imgpopup[23].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv26") == 1)
        {
            l26.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[25].GetComponent<Animator>().enabled = true;
            imgpopup[24].GetComponent<Image>().sprite = green_popup;
        }

        if (PlayerPrefs.GetInt("Lv27") == 1)
        {
            l27.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[26].GetComponent<Animator>().enabled = true;
            imgpopup[25].GetComponent<Image>().sprite = green_popup;
        }
        if (PlayerPrefs.GetInt("Lv28") == 1)
        {
            l28.SetActive(false);

            foreach (GameObject obj in imgpopup)
            {
                obj.GetComponent<Animator>().enabled = false;
            }
            imgpopup[27].GetComponent<Animator>().enabled = true;
            imgpopup[26].GetComponent<Image>().sprite = green_popup;
        }
        // Lv29 has no lock or popup of its own. It only turns the last popup, imgpopup[27], green
        // and leaves the animation wherever the Lv28 block put it.
        if (PlayerPrefs.GetInt("Lv29") == 1)
        {
            imgpopup[27].GetComponent<Image>().sprite = green_popup;
        }

        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
    }
    /// <summary>
    /// Runs every frame, so a change to Counter made while this scene is open still shows. It only
    /// ever activates images: one shown for an earlier Counter value stays on, and values outside 0
    /// to 11 show nothing new.
    /// </summary>
    private void Update()
    {
        if (CarSelection.Counter == 0)
        {
            gun_img_array[0].SetActive(true);
        }
        if (CarSelection.Counter == 1)
        {
            gun_img_array[1].SetActive(true);
        }
        if (CarSelection.Counter == 2)
        {
            gun_img_array[2].SetActive(true);
        }
        if (CarSelection.Counter == 3)
        {
            gun_img_array[3].SetActive(true);
        }if (CarSelection.Counter == 4)
        {
            gun_img_array[4].SetActive(true);
        }
        if (CarSelection.Counter == 5)
        {
            gun_img_array[5].SetActive(true);
        }
        if (CarSelection.Counter == 6)
        {
            gun_img_array[6].SetActive(true);
        }
        if (CarSelection.Counter == 7)
        {
            gun_img_array[7].SetActive(true);
        }
        if (CarSelection.Counter == 8)
        {
            gun_img_array[8].SetActive(true);
        }
        if (CarSelection.Counter == 9)
        {
            gun_img_array[9].SetActive(true);
        }
        if (CarSelection.Counter == 10)
        {
            gun_img_array[10].SetActive(true);
        }
        if (CarSelection.Counter == 11)
        {
            gun_img_array[11].SetActive(true);
        }

    }

    /// <summary>
    /// Called with the chosen level number. Picking again just overwrites LevelOn, and the go
    /// button stays visible.
    /// </summary>
    public void Levels(int lvNo)
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        LevelOn = lvNo;
		btn_goahead.SetActive (true);
    }

    public void next()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // The loading panel goes up first so it covers the screen during the two-second wait in
        // gameplay.
        Loading.SetActive(true);
        // Started by its method name as a string, so renaming gameplay means changing this string
        // too.
        StartCoroutine("gameplay");
    }

    public void back()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // LoadScene completes later in the frame, so the ad call after it still runs in this
        // scene.
        SceneManager.LoadScene("Menu");
        AdsManager.Instance.BackPress1();
    }

    /// <summary>
    /// Requests the interstitial, then waits a fixed two seconds before loading GamePlay.
    /// WaitForSeconds uses scaled time, which Start set to 1.
    /// </summary>
    IEnumerator gameplay()
    {
        AdsManager.Instance.ShowAdmobInterstitial();
        yield return new WaitForSeconds(2);
        
        SceneManager.LoadScene("GamePlay");
    }
}
