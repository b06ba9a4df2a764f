using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level_manager: MonoBehaviour {
    private int levelselected;
    private int nextlvl;
    private int levelreached = 0;
    private int temp;
    public GameObject quitmenu;

    public GameObject[] levels;


    /// <summary>
    /// A missing key gives 0 for the selected level and for the level reached.
    /// </summary>
    private void Awake()
    {
        levelselected = PlayerPrefs.GetInt("Level Selected");
        levelreached = PlayerPrefs.GetInt("LevelReached");
        Debug.Log("level reached:" + levelreached);
        Debug.Log("level selected:" + levelselected);
        // Lives are reset to 2 whenever a level scene loads.
        PlayerPrefs.SetInt("lifesremaining", 2);
    }

    // Use this for initialization
    void Start()
    {

        //enabling the level based on the selection of the trophy
        temp = levelselected + 1;


        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(false);
        }
        
        // An index past the end of the array leaves no extra level turned on instead of throwing.
        if (levelselected < levels.Length)
        {
            levels[levelselected].SetActive(true);
        }
    }


    // Update is called once per frame
    void Update () {
		
	}

   //unlocking the next level
	public void nextlevel()
    {
        // Only saves the new index; the level switch happens when the scene loads again.
        levelselected++;
        PlayerPrefs.SetInt("Level Selected", levelselected);
        Debug.Log("next level to be loaded" + levelselected);
    }


   //to restart the scene
    public void restartScene()
    {
        SceneManager.LoadScene("scene2");
    }

    //pause the scene
    public void pause()
    {
        Time.timeScale = 0f;
    }

    //setting the time scale back to 1
   public void Resume()
    {
        Time.timeScale = 1f;
    }

    //going write back to the menu screen
    public void home()
    {
        StartCoroutine(waitformenu());
    }

    //quiting from the game
    public void quit()
    {
        Application.Quit();
        Debug.Log("quit");
    }


    //wait for some time before changing scene to menu
    IEnumerator waitformenu()
    {
       // Real time, so the wait also ends while the game is paused at timeScale 0.
       yield return new WaitForSecondsRealtime(3f);
        SceneManager.LoadScene("Main Menu");
    }


  

  
}
