/*
 * Opens the free-coins panel on every frame the static show flag is set, and forwards its buttons
 * to AdsManager rewarded calls; ok only clears the flag.
 */
using UnityEngine;

public class FreeCoins : MonoBehaviour {

	 public static bool show = false;

    public GameObject free_coins_panel;


    // Update is called once per frame
    void Update () {

        if (show) {
            free_coins_panel.SetActive(true);
        }
	}

    public void WatchVideo () {
        AdsManager.Instance.Vunglerewarded ();
    }

    public void WatchVideohealth () {
        AdsManager.Instance.Vunglerewarded_Health ();
    }

    public void ok () {

        show = false;
    }

    
    
   
}
