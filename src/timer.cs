using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Counts down, ends the game at zero, and on completion adds a prize to PlayerPrefs "MoneyPrize"
/// that grows with the time left.
/// </summary>
public class timer : MonoBehaviour
{
	private float TimeValueSaved;

	public Text countdownText;
	public float timeLeft = 120f;
	public bool firstTime;
	public int MoneyWin;
	public Text MoneyText;
	public int PrizeShow;
	public BodyTrigger finnish;
	public bool once = true;
	public float StartTime;
	public GameObject levelcomplete;
	public GameObject GameOverMenu;

   
    private bool isShowing;

	public int levelnumber;
	
	public Text levelno;

	public int levelselceted;

	public GameObject controllers;
	//THIS MANAGES THE CONTROLLERS TO BE DISABLED ON GAME OVER OPTION 
	

	// Use this for initialization
	void Awake()
	{
		// Awake loads the saved total so each prize adds to it.
		MoneyWin = PlayerPrefs.GetInt ("MoneyPrize"); 
	}
	void Start()
	{
		controllers = GameObject.FindGameObjectWithTag ("GameController");
		finnish = GameObject.Find ("body trigger").GetComponent<BodyTrigger> ();
		//DECLEARING GAME CONTROLLER OBJECT TO MANAGE THE CONTOLLERS WHEN GAME IS ABOUT TO END

		levelnumber = PlayerPrefs.GetInt ("Level Selected", 0);
		// The stored selection is zero-based; the displayed level number is one-based.
		levelnumber = levelnumber + 1;
		firstTime = true;
		// Keeps the full duration so prize bands are fractions of it.
		StartTime = timeLeft;
		//THIS IS USED TO DO THE CALCULATION OF THE TIME WHERE THE PLAYER FINISH THE LEVAL .
	}
	float Percentage(float totalTime, float percentage)
	{
		// Returns the percentage of amount specified.
		return (totalTime * percentage) / 100;
	}
	
	void FixedUpdate()
	{
		if (once) {
			// Inside FixedUpdate, Time.deltaTime is the fixed timestep.
			timeLeft -= Time.deltaTime;

			string minutes = ((int)timeLeft / 60).ToString ();
			string seconds = ((int)timeLeft % 60).ToString ("00");
			countdownText.text = minutes + ":" + seconds;
			if (timeLeft <= 0)
			{
				// firstTime keeps the interstitial to a single showing.
				if(firstTime)
				{
					AdmobAds_Custom.instance.ShowInterstitial();
					Debug.Log("ShowAdd Refill *****************");
					firstTime = false;
					
				}
				// With Time.timeScale at 0, FixedUpdate is no longer called, so the countdown
				// stops here.
				controllers.SetActive (false);
				//DISABLES THE CONTROLLER
				GameOverMenu.SetActive (true);
				//ENABLES THE GAME OVER MENU WHEN THE TIME IS UP!
				Time.timeScale = 0;
			}
		} 
		// Bands are fractions of StartTime. With 120 s, 100 s left (over 96) pays 2000, while 30 s
		// left (24 to 48) pays 1400.
		if (levelcomplete.activeInHierarchy && firstTime) {
			if(timeLeft >= Percentage(StartTime, 0) && timeLeft <= Percentage(StartTime, 20))
			{
				Debug.Log ("percentageeeeeeeeeeeeeeeeeeeeeeeeeee");
				MoneyWin = MoneyWin + 1200;
				PrizeShow = 1200;
				PlayerPrefs.SetInt("MoneyPrize",MoneyWin);
				firstTime =  false;
			}

			if(timeLeft >= Percentage(StartTime, 20) && timeLeft <= Percentage(StartTime, 40))
			{
				Debug.Log ("percentageeeeeeeeeeeeeeeeeeeeeeeeeee");
				MoneyWin = MoneyWin + 1400;
				PrizeShow = 1400;
				PlayerPrefs.SetInt("MoneyPrize",MoneyWin);
				firstTime = false;
			}

			if(timeLeft >= Percentage(StartTime, 40) && timeLeft <= Percentage(StartTime, 60))
			{
				Debug.Log ("percentageeeeeeeeeeeeeeeeeeeeeeeeeee");
				MoneyWin = MoneyWin + 1600;
				PrizeShow = 1600;
				PlayerPrefs.SetInt("MoneyPrize",MoneyWin);
				firstTime = false;
			}

			if(timeLeft >= Percentage(StartTime, 60) && timeLeft <= Percentage(StartTime, 80))
			{
				Debug.Log ("percentageeeeeeeeeeeeeeeeeeeeeeeeeee");
				MoneyWin = MoneyWin + 1800;
				PrizeShow = 1800;
				PlayerPrefs.SetInt("MoneyPrize",MoneyWin);
				firstTime = false;
			}

			if(timeLeft >= Percentage(StartTime, 80) && timeLeft <= Percentage(StartTime, 100))
			{
				Debug.Log ("percentageeeeeeeeeeeeeeeeeeeeeeeeeee ");
				MoneyWin = MoneyWin + 2000;
				PrizeShow = 2000;
				PlayerPrefs.SetInt("MoneyPrize",MoneyWin);
				firstTime = false;
			}
			//THE FOLLWING LOGIC STARTS TO CALCULATE THE PERCENTAGE OF TIME THE GAME IS DONE  WHICH DESIGNATES HOW MUCH THE PLAYER CAN POSSIABLY WIN

			Debug.Log("moneyyyyyy");

			MoneyText.text = PrizeShow.ToString();
			levelno.text = levelnumber.ToString ();
			//DOES THE LEVEL DESIGNING
		}

	}

}
