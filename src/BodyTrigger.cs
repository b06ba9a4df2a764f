/*
 * Turns contacts on the rider's body trigger into either a finished level or a lost life, and runs
 * the end-of-level and game-over screens. Start finds the HUD objects by tag and loads the life
 * count from PlayerPrefs. A short coroutine then fetches the timer and bike controller and records
 * the starting time. Touching a Finish collider runs levlcomplete, which unlocks the next level
 * and saves a star rating based on the time left. Any other collider that is not a checkpoint or
 * stunt zone counts as a crash, and at zero lives Waitbeforeloading hides the HUD and shows the ad
 * and game-over panels. AdCalled restores two lives, and adSkipped plays the crash sounds and
 * finishes the crash flow.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class BodyTrigger : MonoBehaviour {

	/// <summary>
	/// Static, so every BodyTrigger shares it. Once it is set, later contacts are no longer counted
	/// as crashes, and Start clears it on each scene load.
	/// </summary>
	public static bool finish = false;


	public AudioClip bonesCrackSound;
	public AudioClip hitSound;
	public AudioClip oohCrowdSound;
	AudioSource bonesCrackSC;
	AudioSource hitSC;
	AudioSource oohCrowdSC;
	public GameObject controls;

	public GUIText winText;
	public GUIText crashText;
	public Color winTextColor;
	public Color crashTextColor;

	/// <summary>
	/// Default life count, used only when PlayerPrefs has no "lifesremaining" value. Start replaces
	/// it with the saved value, and each crash lowers it by one.
	/// </summary>
	public int CrashedNumberOfTimes = 3;
	public Text lifestext;

	public GameObject gameoverPanel;
	public GameObject mainmenuButton;
	public GameObject lifestextpanel;
	public GameObject timepanel;
	public GameObject unityadPnl;
	public GameObject loadPnl;
	public int prefes_NUMofLifes;
	public Motorcycle_Controller biker;
	public quit OnQuitbuttonScript;
	public GameObject levelcomplete;
	private int levelselected;
	private int levelreached;
	public timer TimeLeft;
	public int Ratingint;
	public Image RatingStar;
	void Awake(){

		Time.timeScale = 1;


	}

	// Use this for initialization
	void Start () {
		
		skipedUnityAd = false;
		Time.timeScale = 1;
		loadPnl = GameObject.FindGameObjectWithTag ("load").transform.GetChild (0).gameObject;
		timepanel = GameObject.FindGameObjectWithTag ("timepanel");
		controls = GameObject.FindGameObjectWithTag ("GameController");
		OnQuitbuttonScript=GameObject.FindGameObjectWithTag ("quit").GetComponent<quit> ();
		mainmenuButton = GameObject.FindGameObjectWithTag ("PauseButton");
		lifestextpanel = GameObject.FindGameObjectWithTag ("lifetext");
		prefes_NUMofLifes = PlayerPrefs.GetInt ("lifesremaining",CrashedNumberOfTimes);
		CrashedNumberOfTimes = prefes_NUMofLifes;


		Debug.Log ("in the start" + prefes_NUMofLifes);


		lifestext = GameObject.FindGameObjectWithTag ("lifes").GetComponent<Text> (); 
		gameoverPanel = GameObject.FindGameObjectWithTag ("gameover").transform.GetChild (0).gameObject;
		unityadPnl=GameObject.FindGameObjectWithTag("gameover").transform.GetChild (1).gameObject;
			

		// The HUD starts one below the stored count: with 3 saved it shows 2. After a crash,
		// OnTriggerEnter shows the decremented stored count itself, so the first crash from 3 also
		// shows 2.
		livess = CrashedNumberOfTimes - 1;
		Debug.Log ("Livess: " + livess);
		lifestext.text =livess.ToString();
		finish = false;

		winText = GameObject.Find("win text").GetComponent<GUIText>();
		crashText = GameObject.Find("crash text").GetComponent<GUIText>();
		levelcomplete = GameObject.FindGameObjectWithTag ("levelcomplete").transform.GetChild (0).gameObject;



		winText.enabled = false;
		crashText.enabled = false;
		winText.material.color = winTextColor;
		crashText.material.color = crashTextColor;
		// Stops this trigger from reacting to the collider on its own parent object.
		Physics.IgnoreCollision(this.GetComponent<Collider>(), this.transform.parent.GetComponent<Collider>());
		bonesCrackSC = gameObject.AddComponent<AudioSource>();
		hitSC = gameObject.AddComponent<AudioSource>();
		oohCrowdSC = gameObject.AddComponent<AudioSource>();
		
		bonesCrackSC.playOnAwake = false;
		hitSC.playOnAwake = false;
		oohCrowdSC.playOnAwake = false;
		bonesCrackSC.rolloffMode = AudioRolloffMode.Linear;
		hitSC.rolloffMode = AudioRolloffMode.Linear;
		oohCrowdSC.rolloffMode = AudioRolloffMode.Linear;
		
		bonesCrackSC.clip = bonesCrackSound;
		hitSC.clip = hitSound;
		oohCrowdSC.clip = oohCrowdSound;

		// The timer and player are looked up after a short delay rather than directly here.
		StartCoroutine (waitandget());


		levelselected = PlayerPrefs.GetInt ("Level Selected");
		levelreached=PlayerPrefs.GetInt ("LevelReached");


		RatingStar = GameObject.Find ("goldenstar").GetComponent<Image> ();
	}
	/// <summary>
	/// Turns Ratingint into a fill amount on the star image every physics step. Values other than
	/// 1, 2 or 3 leave the fill as it was.
	/// </summary>
	void FixedUpdate(){
		if (Ratingint == 1) {
			RatingStar.fillAmount = 0.32f;
		}
		if (Ratingint == 2) {
			RatingStar.fillAmount = 0.66f;
		}

		if (Ratingint == 3) {
			RatingStar.fillAmount = 1;
		}

	}


	/// <summary>
	/// After 0.25 seconds of scaled time, caches the timer and bike controller. The timeLeft read
	/// here becomes StartTime, the reference that starearned measures the remaining time against.
	/// </summary>
	IEnumerator waitandget(){
		yield return new WaitForSeconds (0.25f);
		TimeLeft=GameObject.FindGameObjectWithTag("timer").GetComponent<timer>();
		StartTime=GameObject.FindGameObjectWithTag("timer").GetComponent<timer>().timeLeft;
		biker = GameObject.FindGameObjectWithTag("player").GetComponent<Motorcycle_Controller> ();
		Debug.Log (biker.ToString ());
		
	}

	/// <summary>
	/// Game-over sequence: hides the HUD and controls, then slows the game. WaitForSeconds follows
	/// the 0.4 time scale, so the 1.5 s wait lasts 3.75 real seconds and the 2.0 s wait lasts 5
	/// real seconds before normal speed returns.
	/// </summary>
	IEnumerator Waitbeforeloading(){
		TimeLeft.once = false;
		if (AdmobAds_Custom.instance) {
			AdmobAds_Custom.instance.ShowInterstitial ();
			Debug.Log ("showing intestricail");
		
		}
		OnQuitbuttonScript.TAkeControlsfromPlayer ();
		mainmenuButton.SetActive (false);
		lifestextpanel.SetActive (false);
		timepanel.SetActive (false);
		Debug.Log ("accept touch: " + biker.acceptTouch);
		controls.SetActive (false);
		Time.timeScale = 0.4f;
		yield return new WaitForSeconds (1.5f);
		Debug.Log ("displaying panel in couritine");
		unityadPnl.SetActive (true);
		gameoverPanel.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		Time.timeScale = 1;
	}

	public float StartTime;
	/// <summary>
	/// Returns the given percent of totalTime; for example, StartTime 60 and percentage 35 give 21.
	/// </summary>
	float Percentage(float totalTime,float percentage){
	
		return totalTime*percentage/100;
		
	}


	/// <summary>
	/// Hides the HUD and controls, unlocks the next level, shows an interstitial if an ad instance
	/// exists, and after 2 seconds opens the level-complete panel and saves the star rating.
	/// </summary>
	IEnumerator levlcomplete(){
		timepanel.SetActive(false);
		OnQuitbuttonScript.TAkeControlsfromPlayer ();
		mainmenuButton.SetActive (false);
		lifestextpanel.SetActive (false);
		controls.SetActive (false);

		PlayerPrefs.SetInt ("LevelReached", levelreached);
		// Progress advances only when the cleared level is the highest reached: selected 4 with
		// reached 4 saves 5. Replaying an earlier level leaves LevelReached unchanged.
		if (levelselected == levelreached) {
		
			levelreached += 1;
			PlayerPrefs.SetInt ("LevelReached", levelreached);
			Debug.Log ("level reached:"+levelreached);
		}

		if (AdmobAds_Custom.instance) {
			AdmobAds_Custom.instance.ShowInterstitial ();
			Debug.Log ("showing intestricail");
		}

		yield return new WaitForSeconds (2.0f);
		levelcomplete.SetActive (true);
		Savelevelstar ();

	}
	public int livess;
	public bool skipedUnityAd;
	bool nextLevel;
	/// <summary>
	/// The three bands share their end points and each later check overrides the earlier one, so
	/// exactly 35% gives 2 and exactly 70% gives 3. With StartTime 60 and 30 seconds left (50%),
	/// Ratingint becomes 2. A time outside 0 to StartTime leaves Ratingint at its previous value.
	/// </summary>
	public void starearned(){
		
		Debug.Log ("Star Earned Function" );

		if (TimeLeft.timeLeft >= Percentage (StartTime, 0) && TimeLeft.timeLeft <= Percentage (StartTime, 35)) {
			Ratingint = 1;
			
		}
		if (TimeLeft.timeLeft >= Percentage (StartTime, 35) && TimeLeft.timeLeft <= Percentage (StartTime, 70)) {
			Ratingint = 2;
			
		}
		if (TimeLeft.timeLeft >= Percentage (StartTime, 70) && TimeLeft.timeLeft <= Percentage (StartTime, 100)) {
			Ratingint = 3;
			
		}
	}



	/// <summary>
	/// Continues play after game over: saves 2 lives, resets the checkpoint state, closes the
	/// game-over panel and turns the controls and time panel back on.
	/// </summary>
	public void AdCalled(){
		CrashedNumberOfTimes = 2;
		PlayerPrefs.SetInt ("lifesremaining", CrashedNumberOfTimes);
		Checkpoint.restPlayer = true;
		Checkpoint.Reset();
		gameoverPanel.SetActive (false);
		controls.SetActive(true);
		timepanel.SetActive (true);
		loadPnl.SetActive (false);
		Checkpoint.restPlayer = true;
		 
		Debug.Log ("Unity Id 2 ");
	}



	/// <summary>
	/// For levelselected n from 0 to 19, saves Star(n+1) as the rating and SavedLevel(n+1) as n+1;
	/// any other value saves nothing. Each branch calls starearned first, so the stored rating
	/// matches the time left right now.
	/// </summary>
	public void Savelevelstar(){
		if (levelselected == 0) {
			starearned ();
			PlayerPrefs.SetInt ("Star1", Ratingint );
			Debug.Log ("star earned");
				PlayerPrefs.SetInt ("SavedLevel1", 1);
		}
		 if (levelselected == 1) {
			starearned ();
			PlayerPrefs.SetInt ("Star2", Ratingint);
			Debug.Log ("star earned for lvl2");
				PlayerPrefs.SetInt ("SavedLevel2", 2);
		}
		if (levelselected == 2) {
			starearned ();
			PlayerPrefs.SetInt ("Star3", Ratingint);
			Debug.Log ("star earned for lvl3");
			PlayerPrefs.SetInt ("SavedLevel3", 3);
		}

		if (levelselected == 3) {
			starearned ();
			PlayerPrefs.SetInt ("Star4", Ratingint );
			Debug.Log ("star earned for lvl4");
			PlayerPrefs.SetInt ("SavedLevel4", 4);
		}
		if (levelselected == 4) {
			starearned ();
			PlayerPrefs.SetInt ("Star5", Ratingint);
			Debug.Log ("star earned for lvl5");
			PlayerPrefs.SetInt ("SavedLevel5", 5);
		}
		
		if (levelselected == 5) {
			starearned ();
			PlayerPrefs.SetInt ("Star6", Ratingint );
			Debug.Log ("star earned for lvl6");
			PlayerPrefs.SetInt ("SavedLevel6", 6);
		}
		if (levelselected == 6) {
			starearned ();
			PlayerPrefs.SetInt ("Star7", Ratingint );
			Debug.Log ("star earned for lvl7");
			PlayerPrefs.SetInt ("SavedLevel7", 7);
		}
		if (levelselected == 7) {
			starearned ();
			PlayerPrefs.SetInt ("Star8", Ratingint );
			Debug.Log ("star earned for lvl8");
			PlayerPrefs.SetInt ("SavedLevel8", 8);
		}
		if (levelselected == 8) {
			starearned ();
			PlayerPrefs.SetInt ("Star9", Ratingint );
			Debug.Log ("star earned for lvl09");
				PlayerPrefs.SetInt ("SavedLevel9", 9);
		}
		if (levelselected == 9) {
			starearned ();
			PlayerPrefs.SetInt ("Star10", Ratingint );
			Debug.Log ("star earned for lvl10");
			PlayerPrefs.SetInt ("SavedLevel10", 10);
		}
		if (levelselected == 10) {
			starearned ();
			PlayerPrefs.SetInt ("Star11", Ratingint );
			Debug.Log ("star earned for lvl11");
			PlayerPrefs.SetInt ("SavedLevel11", 11);
		}
		if (levelselected == 11) {
			starearned ();
			PlayerPrefs.SetInt ("Star12", Ratingint );
			Debug.Log ("star earned for lvl12");
			PlayerPrefs.SetInt ("SavedLevel12", 12);
		}
		if (levelselected == 12) {
			starearned ();
			PlayerPrefs.SetInt ("Star13", Ratingint );
			Debug.Log ("star earned for lvl13");
			PlayerPrefs.SetInt ("SavedLevel13", 13);
		}
		if (levelselected == 13) {
			starearned ();
			PlayerPrefs.SetInt ("Star14", Ratingint);
			Debug.Log ("star earned for lvl14");
			PlayerPrefs.SetInt ("SavedLevel14", 14);
		}
		if (levelselected == 14) {
			starearned ();
			PlayerPrefs.SetInt ("Star15", Ratingint);
			Debug.Log ("star earned for lvl15");
			PlayerPrefs.SetInt ("SavedLevel15", 15);
		}
		if (levelselected == 15) {
			starearned ();
			PlayerPrefs.SetInt ("Star16", Ratingint);
			Debug.Log ("star earned for lvl16");
			PlayerPrefs.SetInt ("SavedLevel16", 16);
		}
		if (levelselected == 16) {
			starearned ();
			PlayerPrefs.SetInt ("Star17", Ratingint);
			Debug.Log ("star earned for lvl17");
			PlayerPrefs.SetInt ("SavedLevel17", 17);
		}
		if (levelselected == 17) {
			starearned ();
			PlayerPrefs.SetInt ("Star18", Ratingint);
			Debug.Log ("star earned for lvl18");
			PlayerPrefs.SetInt ("SavedLevel18", 18);
		}
		if (levelselected == 18) {
			starearned ();
			PlayerPrefs.SetInt ("Star19", Ratingint);
			Debug.Log ("star earned for lvl19");
			PlayerPrefs.SetInt ("SavedLevel19", 19);
		}
		if (levelselected == 19) {
			starearned ();
			PlayerPrefs.SetInt ("Star20", Ratingint);
			Debug.Log ("star earned for lv20");
			PlayerPrefs.SetInt ("SavedLevel20",20);
		}
	}
	/// <summary>
	/// A Finish contact ends the level. Any other contact counts as a crash, unless it is a
	/// checkpoint or stunt zone, or the level is already finished or a crash is already under way.
	/// </summary>
	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.tag == "Finish") {
			finish=true;
			TimeLeft.once=false;
			Motorcycle_Controller.isControllable = false;
			// The controller sits two levels up from this trigger in the hierarchy; freezing its
			// rear wheel stops the bike at the finish line.
			Motorcycle_Controller control = transform.parent.parent.GetComponent<Motorcycle_Controller>();
			control.rearWheel.freezeRotation = true;
		
			// Both branches start levlcomplete; only nextLevel differs, and it is true when the
			// build has a scene after this one.
			if (Application.loadedLevel < Application.levelCount - 1) {
				nextLevel = true;
				StartCoroutine (levlcomplete ());
				
			} else {
				StartCoroutine (levlcomplete ());
				nextLevel = false;
			}
		} else if(obj.tag!="Checkpoint" && obj.tag!="stuntthrough" && !finish && !Motorcycle_Controller.crash){
			// Setting the shared crash flag first means that several body colliders hitting at
			// once cost only one life; nothing in this class clears the flag.
			Motorcycle_Controller.crash = true;
			CrashedNumberOfTimes-=1;
			PlayerPrefs.SetInt("lifesremaining",CrashedNumberOfTimes);
			lifestext.text = CrashedNumberOfTimes.ToString ();
			TimeLeft.once=false;
			
				// Game over starts only when the count reaches exactly zero.
				if (CrashedNumberOfTimes == 0) {
				
					unityadPnl.SetActive (true);
					controls.SetActive (false);
					StartCoroutine (Waitbeforeloading ());
					Debug.Log ("Ad called");
				
				} 

		

	}
}

/// <summary>
/// Disables touch input and plays the bone, hit and crowd sounds. If the level is not finished, the
/// mobile controller always starts the game-over sequence, while other controllers start it only
/// when Checkpoint.lastPoint is not set.
/// </summary>
public void adSkipped(){
	Debug.Log ("Unity Ad skipped ");
	biker.acceptTouch = false;
	bonesCrackSC.Play();
	hitSC.Play();
	oohCrowdSC.Play();
	
	
	if (!finish) {
		
					Motorcycle_Controller control = transform.parent.parent.GetComponent<Motorcycle_Controller> ();
					Debug.Log ("biker ::::::::::::::::" + control.ToString ());
					if (control.forMobile) {
							if (Checkpoint.lastPoint) {
								StartCoroutine (Waitbeforeloading ());
							} else {
								
								
								Debug.Log ("crashing before the check point");
								// Forces the HUD to show 0 lives before the game-over panels
								// appear.
								lifestext.text =  "0";
									Debug.Log ("showing before gameover");
								StartCoroutine (Waitbeforeloading ());
								}
						
				} else {
								if (Checkpoint.lastPoint) {

								} else {
								lifestext.text = "0";
								Debug.Log ("showing before gameover");
								StartCoroutine (Waitbeforeloading ());
							}
						
				}
		
	}
}



	}
