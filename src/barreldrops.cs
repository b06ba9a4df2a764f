/*
 * Any collider entering the trigger hides the plate a quarter second later, and no tag is checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class barreldrops : MonoBehaviour {
    public GameObject plate;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(){
		StartCoroutine(wait());
	}

	IEnumerator wait(){
		yield return new WaitForSeconds(0.25f);
		plate.SetActive(false);
	}
}
