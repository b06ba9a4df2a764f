using UnityEngine;

/// <summary>
/// Remembers the last checkpoint that the player passed, and puts the bike back there.
/// </summary>
public class Checkpoint : MonoBehaviour {

	public static Transform lastPoint;
	public static bool restPlayer;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			lastPoint = transform;
			Debug.Log ("checkpoint reached");
		}
	}

	/// <summary>
	/// Without a checkpoint the bike stays where it is; either way the next crash counts again.
	/// </summary>
	public static void Reset () {
		if (lastPoint) {
			GameObject.FindGameObjectWithTag ("player").transform.position = lastPoint.position;
		}
		Motorcycle_Controller.crash = false;
	}
}
