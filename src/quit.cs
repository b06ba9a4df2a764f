/*
 * Runs the in-race pause and end screens: Escape freezes time, releases the virtual driving
 * buttons and swaps the race HUD for the quit menu, and Resume undoes that. The restart and menu
 * actions set time back to 1, start the fade animation and wait until the black overlay is fully
 * opaque before loading scene2 or Main Menu, and they also reset the saved lives to 2. The Unity
 * ad choice is stored as 2 or 1 under UnityAd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public class quit : MonoBehaviour {
    public GameObject quitmenu;
    public GameObject mobileControlls;
    public GameObject mainmenu;
    public GameObject left;
    public GameObject right;
    public GameObject race;
    public GameObject brake;
    public GameObject restartpanel;
    public Animator anim;
    public Image black;
    /// <summary>
    /// Shared value written to lifesremaining on every restart or exit to the menu.
    /// </summary>
    static int lifesReset = 2;
    public Text liferemaining;
    public GameObject timer;
    public GameObject lifepanel;
    public GameObject levelCmplt;
    public GameObject FailPnl;
    public GameObject unnityPnl;

    
	// Use this for initialization
	void Start () {

        // Needs an object tagged fadeanimation with an Animator in the scene before Start.
        anim = GameObject.FindGameObjectWithTag("fadeanimation").GetComponent<Animator>();
        if (AdmobAds_Custom.instance)
        {
            AdmobAds_Custom.instance.RequestInterstitial(false);
            Debug.Log("requested for interstitial");
        }




    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 1;

            Debug.Log("i am here");
            Ads.Instance.ResetMainBanners();
            // Releases all four virtual buttons so none stays held down while paused.
            TAkeControlsfromPlayer();
            mobileControlls.SetActive(false);
            quitmenu.SetActive(true);
            mainmenu.SetActive(false);
            timer.SetActive(false);
            lifepanel.SetActive(false);
            Time.timeScale = 0;
        }
    }
    public void Quit()
    {
        Application.Quit();
        Debug.Log("quit");
    }


    
    public void Resume()
    {
        Time.timeScale = 1;

        timer.SetActive(true);
        lifepanel.SetActive(true);
        // Driving controls come back only when no level-complete, fail or Unity panel is showing,
        // while the timer and lives always return.
        if(((!levelCmplt.activeInHierarchy)) && (!FailPnl.activeInHierarchy) && (!unnityPnl.activeInHierarchy))
        {
            mobileControlls.SetActive(true);
            Debug.Log("IN LOOP");
        }
        
    }
    
    public void fadingmenu ()
    {
        Time.timeScale = 1;
        anim.SetBool("fade", true);
        Debug.Log("value of animator:" + anim);
        // Started by name; it loads Main Menu once the fade has made the overlay opaque.
        StartCoroutine("onlyfading");
        PlayerPrefs.SetInt("lifesremaining", lifesReset);


    }

    public void restart()
    {
        Time.timeScale = 1;
        anim.SetBool("fade", true);
        Debug.Log("value of animator:" + anim);
        if (AdmobAds_Custom.instance)
        {
            AdmobAds_Custom.instance.ShowInterstitial();
        }
        Debug.Log("showing ads for restart");
        // Only restart shows an interstitial, and restart2 takes the same fade and reload path
        // without it.
        StartCoroutine("fading");
        PlayerPrefs.SetInt("lifesremaining", lifesReset);



    }

    public void restart2()
    {
        Time.timeScale = 1;
        anim.SetBool("fade", true);
        Debug.Log("value of animator:" + anim);
       
        StartCoroutine("fading");
        PlayerPrefs.SetInt("lifesremaining", lifesReset);


    }

    public void ShowUnityAd()
    {
        PlayerPrefs.SetInt("UnityAd", 2);
        

    }

    public void NoUnityAd()
    {
        PlayerPrefs.SetInt("UnityAd", 1);
   
    }
    public void pause()
    {
        Time.timeScale = 0f;
    }

    IEnumerator fading()
    {
        // Waits for an exact alpha of 1, so the load happens only once the fade drives the overlay
        // fully opaque; the caller sets time to 1 first so the animation can run.
        yield return new WaitUntil(() => black.color.a == 1);
        SceneManager.LoadScene("scene2");
    }

    IEnumerator onlyfading()
    {
        yield return new WaitUntil(() => black.color.a == 1);
        SceneManager.LoadScene("Main Menu");
    }

    public void TAkeControlsfromPlayer()
    {
        CrossPlatformInputManager.SetButtonUp("Accelerate");
        CrossPlatformInputManager.SetButtonUp("brake");
        CrossPlatformInputManager.SetButtonUp("left");
        CrossPlatformInputManager.SetButtonUp("right");

    }



}
