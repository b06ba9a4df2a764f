using UnityEngine;

public class speed : MonoBehaviour
{
	public Motorcycle_Controller mc;
	public int Tempspeed = 120;


	// Use this for initialization
	void Start()
	{
		mc = GameObject.FindGameObjectWithTag("player").GetComponent<Motorcycle_Controller>();


	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{

			Debug.Log("collided");

		}

	}

	/// <summary>
	/// Speed is forced to Tempspeed on every physics step while the player stays inside.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			Debug.Log("staying in trigger");
			mc.speed = Tempspeed;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			Debug.Log("exiting the trigger");
			// Exiting always sets 55, not the speed held before entering.
			mc.speed = 55; // Set the vehicle back to default speed when player collider exits the trigger

		}
	}
}
