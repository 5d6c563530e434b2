using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Splash screen: any click, or a touch with two or more fingers, goes to the menu.
/// </summary>
public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
    }
	
	// Update is called once per frame
	void Update () {

        // touchCount > 1 requires two fingers; one finger reaches here only if the platform
        // reports it as mouse button 0.
        if (Input.touchCount > 1 || Input.GetMouseButton(0))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
