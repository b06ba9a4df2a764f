/*
 * Widens the main camera's SmoothFollow distance to 14 while the player stays in this trigger, and
 * sets it back to 7 when any collider leaves.
 */
using UnityEngine;

public class cameradistance : MonoBehaviour
{
    public SmoothFollow cameraobj;
    // Start is called before the first frame update
    void Start()
    {
        cameraobj = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>();
    }

    void OnTriggerStay(Collider col)
    {
       if(col.gameObject.tag == "Player"){
           Debug.Log("Player collided");
           cameraobj.distance = 14f;
       }

    }

    void OnTriggerExit(Collider col){
        Debug.Log("Player leaving");
        cameraobj.distance = 7f;
    }
}
