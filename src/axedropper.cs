/*
 * When the player enters this trigger, plays the Animation found on the object tagged stuntthrough
 * after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class axedropper : MonoBehaviour
{

    public Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        // A scene object with this tag and an Animation must exist before Start runs.
        anim = GameObject.FindGameObjectWithTag("stuntthrough").GetComponent<Animation>();
    }
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            Debug.Log("dropping axes");
            StartCoroutine(waitandplay());
        }
    }

   IEnumerator waitandplay()
    {
        yield return new WaitForSeconds(0.5f);
        
        anim.Play();
    }
}
