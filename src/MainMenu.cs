/*
 * Handles the main menu buttons: each one plays the shared click, then loads a scene, quits, or
 * swaps between the menu and exit-confirm panels. Start resets CarSelection.Counter to 0 on every
 * visit, and LevelSelection reads that value to choose which image to show.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject exit_panel, menu_panel;
    public AudioClip click;
    GameObject audioSource;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1f;
        CarSelection.Counter = 0;
        audioSource = GameObject.Find("Click");

        AdsManager.Instance.ShowAdmobSmallBannerTopLeft();
    }

    public void play() {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
		SceneManager.LoadScene ("LevelSelection");
        
    }
    public void store()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        SceneManager.LoadScene("Store");
    }
    public void no()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        menu_panel.SetActive (true);
		exit_panel.SetActive (false);
	}
	public void yes()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        // Application.Quit does nothing inside the editor.
        Application.Quit();
	}

	public void exit()
    {
        audioSource.GetComponent<AudioSource>().PlayOneShot(click);
        exit_panel.SetActive (true);
		menu_panel.SetActive (false);
        AdsManager.Instance.GeneralAdd();
    }
}
