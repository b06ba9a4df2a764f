using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading screen: fills the slider for 3 seconds, then loads scenetoload.
/// </summary>
public class loading : MonoBehaviour {
    private float timer;
    public Slider slider;
    public float totaltime = 3.0f;
    public GameObject quitmenu;

    public static string scenetoload = null;
	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update() {

        Timer();
        

    }

  //displaying the loading bar for 3 seconds and loading the scene after that.
    public void Timer()
    {
        // Time scale is forced to 1 so the timer still moves if the previous scene was paused.
        Time.timeScale = 1;
        // The limit is a fixed 3, not totaltime.
        if (timer < 3)
        {
            timer = timer + Time.deltaTime;
            // With totaltime 3 the slider reaches 1 after 2 seconds and stays full for the last
            // second.
            slider.value = timer * (1 / (totaltime - 1));
        }
        else
        {
            timer = totaltime;

            // scenetoload must have been set before this scene opens; it is cleared after the load
            // so an old target is not used again.
            SceneManager.LoadScene(scenetoload);
            scenetoload = null;
        }
    }
}
