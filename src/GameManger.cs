/*
 * Runs one level of the game scene. On wake it turns on the level object, the player and the
 * default gun, places the player at a spawn point chosen by LevelSelection.LevelOn, and sets the
 * gun button's sprite. Each frame it watches the health bar image and the spawner's completion
 * flag. Once that flag is set and no objects tagged "flesh" remain, it starts the complete
 * coroutine, pays the level's coin reward into the "TotalScore" PlayerPrefs key and unlocks the
 * next level's key. The public methods are UI button handlers, and Time.timeScale serves as the
 * pause state: panels set it to 0 and resume, cancel or Awake set it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManger : MonoBehaviour
{
	/// <summary>
	/// Set in Start rather than Awake, so Instance is null for any code that reads it before this
	/// object's Start has run.
	/// </summary>
	static GameManger instance;
	public static GameManger Instance {
		get{ 
			return instance;
		}
	}

	/// <summary>
	/// The fillAmount of this image, from 0 to 1, is the player's health itself; Update reads it to
	/// show the health button and the fail panel.
	/// </summary>
	public Image HealthImg;
	/// <summary>
	/// The divisors in DecreaseHealth and DecreaseHealth1 turn these into damage per hit; with the
	/// defaults of 100, one hit removes 0.01 or 0.001 of the bar.
	/// </summary>
	public float Health1 = 100; 
	public float Health2 = 100; 


	/// <summary>
	/// Indexed directly by the level number, so the array needs an element at every level number
	/// that is played.
	/// </summary>
	public GameObject[] lvOn;
	public GameObject Player;
	public GameObject complete_panel;
	public GameObject fail_panel;
	public GameObject pause_panel;
	/// <summary>
	/// Element 0 is the default gun turned on in Awake, revolvar and cancel; elements 1 to 11 are
	/// the per-level guns that changeGun turns on.
	/// </summary>
	public GameObject[]GunsArray;

	/// <summary>
	/// Gun_Buttons index k and warning_panel_guns index k belong to the same gun as GunsArray index
	/// k + 1.
	/// </summary>
	public Sprite[] Gun_Buttons;
	public GameObject[] warning_panel_guns;
	public GameObject btn_selected_gun;
	public GameObject gun_warning_panel;

	public Text LevelCash;
	public GameObject btn_heatlh;

	/// <summary>
	/// Loaded from the "TotalScore" PlayerPrefs key in Start and written back when a reward is
	/// paid.
	/// </summary>
	private int totalScore;
	private int totalRewardCoins;
	private bool rewardUnpaid = true;
	/// <summary>
	/// Set by Update when the level is cleared and consumed by the reward block in that same frame.
	/// </summary>
	private bool payReward;
	private bool lvcomplete;
	private bool showAd = true;

	public AudioClip click;
	/// <summary>
	/// Found by name in Start; every button handler plays the click through this object's
	/// AudioSource.
	/// </summary>
	private GameObject audioSource;
	private GameObject[] zombies;

	private void Awake()
	{
		// Time.timeScale is global and survives scene loads, so a scene left from a frozen panel
		// would otherwise start frozen.
		Time.timeScale = 1;
		//Frost levels

		lvOn [LevelSelection.LevelOn].SetActive (true);
		Player.SetActive (true);
		GunsArray [0].SetActive (true);

		// Levels fall into four spawn groups; a level in none of them keeps the player where the
		// scene placed it.
		if (LevelSelection.LevelOn == 1 || LevelSelection.LevelOn == 2 || LevelSelection.LevelOn == 3 || 
			LevelSelection.LevelOn == 4 || LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14 || 
			LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16) {
			// The rotation keeps this manager's own x and z Euler angles and replaces only y with
			// the group's heading.
			Player.transform.position = new Vector3 (-52.74f, 3.53f, 0.3f);
			Vector3 temp = transform.rotation.eulerAngles;
			temp.y = 119.3f;
			Player.transform.rotation = Quaternion.Euler (temp);
		}
		if (LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6 || LevelSelection.LevelOn == 11 || 
			LevelSelection.LevelOn == 12 || LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18 ){
			Player.transform.position = new Vector3 (-90.3f, 3.53f, -4.7f);
			Vector3 temp = transform.rotation.eulerAngles;
			temp.y = 264.2f;
			Player.transform.rotation = Quaternion.Euler (temp);
		}
		if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8 || LevelSelection.LevelOn == 9 || 
			LevelSelection.LevelOn == 10 || LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20 ) {
			Player.transform.position = new Vector3 (-126.6f, 3.53f, 33.7f);
			Vector3 temp = transform.rotation.eulerAngles;
			temp.y = 121.9f;
			Player.transform.rotation = Quaternion.Euler (temp);
		}
		// Hills levels
		if (LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 || LevelSelection.LevelOn == 23 || LevelSelection.LevelOn == 24 || 
			LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 || LevelSelection.LevelOn == 27 || LevelSelection.LevelOn == 28 ) {
			Player.transform.position = new Vector3 (-251.1f, 3.53f, -9.3f);
			Vector3 temp = transform.rotation.eulerAngles;
			temp.y = -81f;
			Player.transform.rotation = Quaternion.Euler (temp);
		}

		// second gun 
		if (LevelSelection.LevelOn == 1 || LevelSelection.LevelOn == 2){
			// Levels 1 and 2 have no second gun, so the swap button is hidden. Up to level 20,
			// each pair shows Gun_Buttons[(level - 1) / 2 - 1]; for example, level 9 gives index
			// 3. Levels 21 to 24 and 25 to 28 share indices 9 and 10.
			btn_selected_gun.SetActive (false);
		}
		if (LevelSelection.LevelOn == 3 || LevelSelection.LevelOn == 4){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [0];
		}
		// third 5.6
		if (LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [1];
		}
		// 4 7.8
		if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [2];
		}
		// 5 9.10
		if (LevelSelection.LevelOn == 9 || LevelSelection.LevelOn == 10){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [3];
		}
		//6 11.12
		if (LevelSelection.LevelOn == 11 || LevelSelection.LevelOn == 12){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [4];
		}
		// 7 13.14
		if (LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [5];
		}
		//8 15.16 pdr
		if (LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [6];
		}
		//9 17.18 cq16
		if (LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [7];
		}
		//10 19.20
		if (LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [8];
		}
		// 11 21.22.23.24 
		if (LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 || LevelSelection.LevelOn == 23 || LevelSelection.LevelOn == 24 ){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [9];
		}
		// 12 25.26.27.28 minigun
		if (LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 || LevelSelection.LevelOn == 27 || LevelSelection.LevelOn == 28 ){
			btn_selected_gun.GetComponent <Image> ().sprite = Gun_Buttons [10];
		}
	}

	// Use this for initialization
	void Start ()
	{
		instance = this;
		lvcomplete = false;

		rewardUnpaid = true;
		showAd = true;
		audioSource = GameObject.Find ("Click");
		// GetInt returns 0 when the key has never been saved, so a first run starts from zero.
		totalScore = PlayerPrefs.GetInt ("TotalScore");
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
	}
	

	// Update is called once per frame
	void Update ()
	{
		// The level counts as won only once the spawner's flag is set and no object tagged "flesh"
		// is left in the scene.
		if (RandomSpawner.levelcomplete_bool) {
			zombies = GameObject.FindGameObjectsWithTag ("flesh");
			if (zombies.Length == 0) {
				// Started by name, so the string must match the coroutine method complete exactly;
				// the panel appears after its 2-second wait.
				StartCoroutine ("complete");
				lvcomplete = true;
				payReward = true;
			}
		}

		// The health button is offered only at half health or less.
		if (HealthImg.fillAmount <= 0.5f) {
			btn_heatlh.SetActive (true);
		} else {
			btn_heatlh.SetActive (false);
		}

		// Image clamps fillAmount to the range 0 to 1, so this fires once the bar is exactly
		// empty, and freezing time then stops gameplay.
		if (HealthImg.fillAmount <= 0f) {
			fail_panel.SetActive (true);
			Time.timeScale = 0;

			// The showAd flag is shared with the complete coroutine, so fail and complete together
			// show at most one ad per scene load. Pause is not counted by this flag.
			if (showAd == true) {

				AdsManager.Instance.GeneralAdd ();
				showAd = false;
			}
		}
		// rewardUnpaid is cleared after the first payout, so coins are added to TotalScore once per
		// scene load even though this check runs every frame. For example, on level 5 with a stored
		// 1000, the reward is 550 and the new total is 1550.
		if (payReward && rewardUnpaid) {
			// The reward depends on the level pair: levels 1 to 20 rise from 250 to 1300, levels
			// 21 to 24 pay 800 and levels 25 to 28 pay 1000. A level in none of these lists leaves
			// totalRewardCoins at its initial 0.
			if (LevelSelection.LevelOn == 1 || LevelSelection.LevelOn == 2) {
				totalRewardCoins = 250;
			}
			if (LevelSelection.LevelOn == 3 || LevelSelection.LevelOn == 4) {
				totalRewardCoins = 400;
			}
			if (LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6) {
				totalRewardCoins = 550;
			}
			if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8) {
				totalRewardCoins = 600;
			}
			if (LevelSelection.LevelOn == 9 || LevelSelection.LevelOn == 10) {
				totalRewardCoins = 800;
			}
			if (LevelSelection.LevelOn == 11 || LevelSelection.LevelOn == 12) {
				totalRewardCoins = 900;
			}
			if (LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14) {
				totalRewardCoins = 1000;
			}
			if (LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16 ) {
				totalRewardCoins = 1200;
			}
			if (LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18 ) {
				totalRewardCoins = 1250;
			}
			if (LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20 ) {
				totalRewardCoins = 1300;
			}
			if (LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 || LevelSelection.LevelOn == 23 || 
				LevelSelection.LevelOn == 24) {
				totalRewardCoins = 800;
			}
			if (LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 || LevelSelection.LevelOn == 27 || 
				LevelSelection.LevelOn == 28) {
				totalRewardCoins = 1000;
			}

			// The panel text shows only this level's reward, not the new total.
			LevelCash.text= "$" + totalRewardCoins.ToString();

			totalScore = totalScore + totalRewardCoins;
			PlayerPrefs.SetInt ("TotalScore", totalScore);
			payReward = false;
			rewardUnpaid = false;
		}
		if (lvcomplete) {
			// Completing level n sets the key "Lv" + (n + 1) to 1; for example, level 28 sets
			// "Lv29". The flag is cleared below, so the write happens once per clear.
			if (LevelSelection.LevelOn == 1) {
				PlayerPrefs.SetInt ("Lv2", 1);
			}
			if (LevelSelection.LevelOn == 2) {
				PlayerPrefs.SetInt ("Lv3", 1);
			}
			if (LevelSelection.LevelOn == 3) {
				PlayerPrefs.SetInt ("Lv4", 1);
			}
			if (LevelSelection.LevelOn == 4) {
				PlayerPrefs.SetInt ("Lv5", 1);
			}
			if (LevelSelection.LevelOn == 5) {
				PlayerPrefs.SetInt ("Lv6", 1);
			}
			if (LevelSelection.LevelOn == 6) {
				PlayerPrefs.SetInt ("Lv7", 1);
			}
			if (LevelSelection.LevelOn == 7) {
				PlayerPrefs.SetInt ("Lv8", 1);
			}
			if (LevelSelection.LevelOn == 8) {
				PlayerPrefs.SetInt ("Lv9", 1);
			}
			if (LevelSelection.LevelOn == 9) {
				PlayerPrefs.SetInt ("Lv10", 1);
			}
			if (LevelSelection.LevelOn == 10) {
				PlayerPrefs.SetInt ("Lv11", 1);
			}
			if (LevelSelection.LevelOn == 11) {
				PlayerPrefs.SetInt ("Lv12", 1);
			}
			if (LevelSelection.LevelOn == 12) {
				PlayerPrefs.SetInt ("Lv13", 1);
			}
			if (LevelSelection.LevelOn == 13) {
				PlayerPrefs.SetInt ("Lv14", 1);
			}
			if (LevelSelection.LevelOn == 14) {
				PlayerPrefs.SetInt ("Lv15", 1);
			}
			if (LevelSelection.LevelOn == 15) {
				PlayerPrefs.SetInt ("Lv16", 1);
			}
			if (LevelSelection.LevelOn == 16) {
				PlayerPrefs.SetInt ("Lv17", 1);
			}
			if (LevelSelection.LevelOn == 17) {
				PlayerPrefs.SetInt ("Lv18", 1);
			}
			if (LevelSelection.LevelOn == 18) {
				PlayerPrefs.SetInt ("Lv19", 1);
			}
			if (LevelSelection.LevelOn == 19) {
				PlayerPrefs.SetInt ("Lv20", 1);
			}
			if (LevelSelection.LevelOn == 20) {
				PlayerPrefs.SetInt ("Lv21", 1);
			}
			if (LevelSelection.LevelOn == 21) {
				PlayerPrefs.SetInt ("Lv22", 1);
			}
			if (LevelSelection.LevelOn == 22) {
				PlayerPrefs.SetInt ("Lv23", 1);
			}
			if (LevelSelection.LevelOn == 23) {
				PlayerPrefs.SetInt ("Lv24", 1);
			}
			if (LevelSelection.LevelOn == 24) {
				PlayerPrefs.SetInt ("Lv25", 1);
			}
			if (LevelSelection.LevelOn == 25) {
				PlayerPrefs.SetInt ("Lv26", 1);
			}
			if (LevelSelection.LevelOn == 26) {
				PlayerPrefs.SetInt ("Lv27", 1);
			}
			if (LevelSelection.LevelOn == 27) {
				PlayerPrefs.SetInt ("Lv28", 1);
			}
			if (LevelSelection.LevelOn == 28) {
				PlayerPrefs.SetInt ("Lv29", 1);
			}
			lvcomplete = false;
		}

	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so if timeScale is set to 0 first, for example by the
	/// fail panel, the wait does not finish until time runs again.
	/// </summary>
	IEnumerator complete ()

	{ 
		yield return new WaitForSeconds (2);
		complete_panel.SetActive (true);
		Time.timeScale = 0;

		if (showAd == true) {

			AdsManager.Instance.GeneralAdd ();
			showAd = false;
		}
	}

	/// <summary>
	/// Subtracts Health1 / 10000 of the bar, which is 0.01 with the default of 100, so 100 calls
	/// empty a full bar.
	/// </summary>
	public void DecreaseHealth ()
	{
		HealthImg.fillAmount -= Health1 / 10000;
	}

	/// <summary>
	/// Same as DecreaseHealth but ten times weaker: 100 / 100000 = 0.001 per call, so a full bar
	/// takes 1000 calls.
	/// </summary>
	public void DecreaseHealth1 ()
	{
		HealthImg.fillAmount -= Health2 / 100000;
	}

	/// <summary>
	/// Returns to the level list scene after starting the click sound.
	/// </summary>
	public void nextlevel ()
	{ 
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		SceneManager.LoadScene ("LevelSelection");
	}

	/// <summary>
	/// Opens an external store page through Application.OpenURL after the click.
	/// </summary>
	public void rateus ()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zombieshooter.freeaction.modernhunter.fpsshooting");
	}

	public void home ()
	{
		// LoadScene finishes the load after this frame, so the click call that follows still runs
		// on the current scene's source.
		SceneManager.LoadScene ("Loading");
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
	}

	/// <summary>
	/// Undoes only the pause; the fail and complete panels are not closed here.
	/// </summary>
	public void resume ()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		Time.timeScale = 1;
		pause_panel.SetActive (false);
	}


	public void restart ()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// Reloads the current scene with the legacy Application API; Awake then resets the time
		// scale and Start resets the reward and ad flags.
		Application.LoadLevel (Application.loadedLevel);

	}

	public void pause ()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		pause_panel.SetActive (true);
		Time.timeScale = 0;
		// Unlike fail and complete, pause does not check the showAd flag, so an ad is requested on
		// every pause.
		AdsManager.Instance.GeneralAdd ();

	}

	/// <summary>
	/// Hides every gun, then turns on the gun for the current level pair if that gun's PlayerPrefs
	/// key is 1. Otherwise it opens that gun's warning panel and freezes time, leaving no gun
	/// active until cancel or a scene change. On levels 1 and 2 no branch matches, so all guns stay
	/// hidden.
	/// </summary>
	public void changeGun ()
	{

		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);

		foreach (GameObject obj in GunsArray) {
			obj.SetActive (false);
		}
		if (LevelSelection.LevelOn == 3 || LevelSelection.LevelOn == 4) {
			if (PlayerPrefs.GetInt ("doublepistol") == 1) {
				GunsArray [1].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [0].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 5 || LevelSelection.LevelOn == 6) {
			if (PlayerPrefs.GetInt ("thumper") == 1) {
				GunsArray [2].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [1].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 7 || LevelSelection.LevelOn == 8) {
			if (PlayerPrefs.GetInt ("smg") == 1) {
				GunsArray [3].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [2].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 9 || LevelSelection.LevelOn == 10) {
			if (PlayerPrefs.GetInt ("smg3") == 1) {
				GunsArray [4].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [3].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 11 || LevelSelection.LevelOn == 12) {
			if (PlayerPrefs.GetInt ("shotgun2") == 1) {
				GunsArray [5].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [4].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 13 || LevelSelection.LevelOn == 14) {
			if (PlayerPrefs.GetInt ("shotgun") == 1) {
				GunsArray [6].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [5].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 15 || LevelSelection.LevelOn == 16) {
			if (PlayerPrefs.GetInt ("pdr") == 1) {
				GunsArray [7].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [6].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 17 || LevelSelection.LevelOn == 18) {
			if (PlayerPrefs.GetInt ("cq16") == 1) {
				GunsArray [8].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [7].SetActive (true);
				Time.timeScale = 0;
			}
		}
		if (LevelSelection.LevelOn == 19 || LevelSelection.LevelOn == 20) {
			if (PlayerPrefs.GetInt ("mg4c") == 1) {
				GunsArray [9].SetActive (true);
			} else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [8].SetActive (true);
				Time.timeScale = 0;
			}
		}
		// 11 21.22.23.24 
		if (LevelSelection.LevelOn == 21 || LevelSelection.LevelOn == 22 || LevelSelection.LevelOn == 23 || LevelSelection.LevelOn == 24) {
			if (PlayerPrefs.GetInt ("hmg") == 1) {
				GunsArray [10].SetActive (true);
			}  else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [9].SetActive (true);
				Time.timeScale = 0;
			}
		}
		// 12 25.26.27.28 minigun
		if (LevelSelection.LevelOn == 25 || LevelSelection.LevelOn == 26 || LevelSelection.LevelOn == 27 || LevelSelection.LevelOn == 28)
		{
			if (PlayerPrefs.GetInt ("minigun") == 1) {
				GunsArray [11].SetActive (true);
			}  else {
				gun_warning_panel.SetActive (true);
				warning_panel_guns [10].SetActive (true);
				Time.timeScale = 0;
			}
		}
		// Stops the swap button's animation while the level gun is in hand; revolvar turns it back
		// on.
		btn_selected_gun.GetComponent <Animator> ().enabled = false;

	}
	/// <summary>
	/// Switches back to the default gun at GunsArray[0].
	/// </summary>
	public void revolvar()
	{
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		foreach (GameObject obj in GunsArray) {
			obj.SetActive (false);
		}
		GunsArray [0].SetActive (true);
		btn_selected_gun.GetComponent <Animator> ().enabled = true;
	}

	/// <summary>
	/// Confirms the gun warning by opening the "Store" scene; Time.timeScale is still 0 from
	/// changeGun when the scene changes.
	/// </summary>
	public void ok(){
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		SceneManager.LoadScene ("Store");
	}
	public void cancel(){
		audioSource.GetComponent<AudioSource> ().PlayOneShot (click);
		// This closes the prompt, resumes time and gives back the default gun that changeGun hid.
		Time.timeScale = 1;
		gun_warning_panel.SetActive (false);
		GunsArray [0].SetActive (true);
	}
	/// <summary>
	/// Refills the bar to full, which also hides the health button on the next Update.
	/// </summary>
	public void health_fill(){
		HealthImg.fillAmount = 1;
	}

}
