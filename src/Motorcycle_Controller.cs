using UnityEngine;

/// <summary>
/// The rider's bike: the control, crash and speed state that the other scripts share. After a crash
/// the bike goes back to the last checkpoint while a life is left.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour {

	public static bool isControllable = true;
	public static bool crash = false;
	public Rigidbody rearWheel;
	public bool forMobile;
	public bool acceptTouch = true;
	public float speed = 55;

	// Update is called once per frame
	void Update () {
		if (crash && PlayerPrefs.GetInt ("lifesremaining") > 0) {
			Debug.Log ("respawn at the checkpoint");
			Checkpoint.Reset ();
		}
	}
}
