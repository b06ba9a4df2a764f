/*
 * Drives the bike selection screen: one bike from characterlist is shown at a time, the arrows
 * cycle through them with wrap-around, and the lock, price, buy and play UI follow each car's
 * unlock flag in PlayerPrefs. Money comes from MoneyPrize, and change_scene saves the chosen index
 * under characterselected for the next scene to read. Ownership is stored as an integer flag keyed
 * by car number, and car 0 is marked unlocked on every start and toggle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class character_list : MonoBehaviour
{

    public GameObject[] characterlist;
    public GameObject quitmenu;

    /// <summary>
    /// Position in characterlist of the bike now shown; toggles, pause and the purchase record all
    /// use it.
    /// </summary>
    private int index;
    /// <summary>
    /// Saved choice, read once in Awake.
    /// </summary>
    private int carSelected;

    public Text player_pref_money;
    public GameObject quitbutton;
    public GameObject loadinggmenu;
    public GameObject playbutton;
    /// <summary>
    /// Prices in the same order as characterlist; the entry for index 0 is never shown.
    /// </summary>
    public int[] carPrice;
    public GameObject locked;
    public GameObject unlocked_button;
    public GameObject buy;
    /// <summary>
    /// Working copy of the MoneyPrize balance, written back after each purchase.
    /// </summary>
    int money;
    public Text wallet;
    public Text carvalue;
    public GameObject carvBoughttext;
    public GameObject skipbutton;
    public GameObject pricePanel;
    public GameObject notEnoughcash;


    void Awake()
    {
        // The ad object may be absent, so it is checked before requesting.
        if (AdmobAds_Custom.instance)
        {
            AdmobAds_Custom.instance.RequestInterstitial(false);
        }
        Debug.Log("requesting for interstitial");
        money = PlayerPrefs.GetInt("MoneyPrize", 0);
        wallet.text = "Money: $" + PlayerPrefs.GetInt("MoneyPrize", 0);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        carSelected = PlayerPrefs.GetInt("characterselected", 0);
        index = carSelected;
       
        // Matches by name against the carSelected-th child of each bike's parent, so the bikes
        // must be siblings in that order with distinct names; for example, a saved 2 keeps only
        // the bike named like the third child.
        foreach (GameObject g in characterlist)
        {
            //make sure that only one bike in the array is seen at a time, not any other deselect bike.
            if (g.name != g.transform.parent.GetChild(carSelected).gameObject.name)
            {
                g.SetActive(false);
                Debug.Log("go is called " + g);
                Debug.Log("value check " + g.transform.parent.GetChild(carSelected).gameObject.name);
            
            }
            else
            {
                g.SetActive(true);

                }
            }

    }
    
    public void Start()
    {
        // Marks car 0 owned, then sets the lock overlay and the buy or play buttons for the
        // restored index.
        unlockcar(0);
        Manage_lock(index);
        buttonactivation(index);
      

      
       
   
    }

    // Update is called once per frame
    void Update()
    {
        // Only when the loading menu is hidden: opens the quit menu, hides the shown bike and
        // freezes time, and resume or Resumegame bring both back.
        if (Input.GetKeyDown(KeyCode.Escape) && !loadinggmenu.activeInHierarchy)
        {
            Time.timeScale = 1;
           
            Debug.Log("i am here");
            Ads.Instance.ResetMainBanners();
            quitmenu.SetActive(true);
            characterlist[index].SetActive(false);
            Time.timeScale = 0;
        }
    }

    //push the character to the right
    public void toggle_left()
    {
       

        // Hides whichever bike is active now, which is index 0 if none is.
        characterlist[check_enabled()].SetActive(false);
        index--;
        // Wraps below zero to the last bike; with 4 bikes, 0 becomes 3.
        if (index < 0)
        {
            index = characterlist.Length - 1;
        }
        characterlist[index].SetActive(true);

        // At index 0 the price text is left as it was.
        if (index == 0)
        {
        }
        else
        {
            carvalue.text = carPrice[index].ToString();
        }
        // Each step re-marks car 0 unlocked, refreshes the lock overlay and buttons for the new
        // index and hides any not-enough-cash message.
        unlockcar(0);
        Manage_lock(index);
        buttonactivation(index);
         notEnoughcash.SetActive(false);
    }

    public void toggle_right()
    {
       
      
        characterlist[check_enabled()].SetActive(false);
        index++;
        Debug.Log("current car is  " + characterlist.ToString());
        // Wraps past the end to the first bike; with 4 bikes, 3 becomes 0 after the increment.
        if (index == characterlist.Length)
        {
            index = 0;
        }
        characterlist[index].SetActive(true);
        
        //unlocked car wont have a price just to set it to empty
        if (index == 0)
        {
            pricePanel.SetActive(false);
        }
        else
        {
            carvalue.text = carPrice[index].ToString();
                }
       unlockcar(0);
        Manage_lock(index);
        buttonactivation(index);
        notEnoughcash.SetActive(false);
    }

    //to check the enabled bike
    public int check_enabled()
    {
        // Returns the first active bike, or 0 when none is active.
        for (int i = 0; i < characterlist.Length; i++)
        {
            if (characterlist[i].activeInHierarchy)
            {
               
                return i;

            }
            Debug.Log(i);
        }
        return 0;
    }


   public void change_scene (string name)
    {
        
        
            Debug.Log("index " + index);
            // The index is saved for any name, before the switch.
            PlayerPrefs.SetInt("characterselected", index);
            // Only this scene name shows the interstitial, resets lives to 2 and sets the loader
            // target, and other names just save the index.
            switch (name)
            {
                case "Leve Selection":
                if (AdmobAds_Custom.instance)
                {
                    AdmobAds_Custom.instance.ShowInterstitial();
                }
                Debug.Log("showing ads for the dino selection");
                    PlayerPrefs.SetInt("lifesremaining", 2);
                    // The loading scene's Timer reads this static and loads that scene after about
                    // three seconds.
                    loading.scenetoload = "Leve Selection";
                    break;

                    
            }

        

       
    }







    /// <summary>
    /// Unlike Resumegame, this leaves the quit menu open.
    /// </summary>
    public void resume()
    {
        Time.timeScale = 1;
        characterlist[index].SetActive(true);
    }

    public void Resumegame()
    {
        Time.timeScale = 1;
        characterlist[index].SetActive(true);
        quitmenu.SetActive(false);
    }
    public void checkindex()
    {
        Debug.Log("value of carselecteed :" + carSelected);
    }
   
    //changes the scene back to main menu
    public void home()
    {

      loading.scenetoload = "Main Menu";

    }

    //changes scene back to scene 1
    public void firstscene ()
    {
        
            loading.scenetoload = "First Scene";
        
    }
    public bool checkifcarlocked(int number) 
    {
        // Any value other than 1, including a missing key read as 0, counts as locked.
        if (PlayerPrefs.GetInt("CAR" + number + "Status") == 1)
        {
            return false;
        }
        return true;
    }
    public void buttonactivation(int number)
    {
        // Locked cars show buy and price and hide play; owned cars show the reverse.
        if (checkifcarlocked(number) == true)
        {
            buy.SetActive(true);
            pricePanel.SetActive(true);
            playbutton.SetActive(false);
            
        }
        else
        {
            buy.SetActive(false);
            pricePanel.SetActive(false);
            playbutton.SetActive(true);
        }
    }
    public void Manage_lock(int number)
    {
        if (checkifcarlocked(number) == true)
        {
            locked.SetActive(true);
        }
        else
        {
            locked.SetActive(false);
        
        }
    }
    
    public void Buy()
    {
        Debug.Log(money);
        {
           
            // Only bikes 1 and 2 are checked, each against its own price, and the purchase is
            // recorded under index.
            if (characterlist[1].activeInHierarchy == true)
            {
               
                // With money 500 and price 300, 200 is left, saved back to MoneyPrize and shown in
                // the wallet.
                if (money >= carPrice[1])
                {
                    
                    money = money - carPrice[1];
                  
                    PlayerPrefs.SetInt("MoneyPrize", money);
                    wallet.text = PlayerPrefs.GetInt("MoneyPrize", 0).ToString();
                    carbought(index);
                    locked.SetActive(false);
                    buy.SetActive(false);
                    playbutton.SetActive(true);
                    pricePanel.SetActive(false);

                }
                else
                {
                   
                    // The message shows for the 2 seconds passed in.
                    StartCoroutine("notenoughmoney", 2f);
                    
                }
            }

            if (characterlist[2].activeInHierarchy == true)
            {
                
                if (money >= carPrice[2])
                {
                    
                    money = money - carPrice[2];
                    PlayerPrefs.SetInt("MoneyPrize", money);
                    wallet.text = PlayerPrefs.GetInt("MoneyPrize", 0).ToString();
                    carbought(index);
                    buy.SetActive(false);
                    playbutton.SetActive(true);
                    locked.SetActive(false);
                    pricePanel.SetActive(false);

                }
                else
                {
                    StartCoroutine("notenoughmoney", 2f);
                }


            }
         
        }
    }
    

    public void carbought(int number)
    {
        // Shows the bought message for two seconds, refreshes the buttons and lock for number,
        // then marks the car unlocked through unlockcar.
        PlayerPrefs.SetInt("CAR" + number + "status", 1);
        StartCoroutine("waittimer", 2f);
        buttonactivation(number);
        Manage_lock(number);
        unlockcar(number);
    }

    public void unlockcar(int number)
    {
        PlayerPrefs.SetInt("CAR" + number + "Status", 1);
    }
    IEnumerator waittimer (float timedelay)
    {
        
        carvBoughttext.SetActive(true);
       
        // Scaled time, so this wait does not finish while timeScale is 0.
        yield return new WaitForSeconds(timedelay);
        carvBoughttext.SetActive(false);
    }

    IEnumerator notenoughmoney(float timedelay)
    {
        notEnoughcash.SetActive(true);
        yield return new WaitForSeconds(timedelay);
        notEnoughcash.SetActive(false);
    }

    public void quit()
    {
        Application.Quit();
    }

}
