/*
 * When a collider leaves this trigger, hides six blocks one after another from a single coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bolderdroper : MonoBehaviour
{

    public GameObject block1;
    public GameObject block2;
    public GameObject block3;
    public GameObject block4;
    public GameObject block5;
    public GameObject block6;
    // Start is called before the first frame update
    void Start()
    {

    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "player")
        {
            Debug.Log("player");

        }
        // Runs for every exiting collider, whatever its tag, and each exit starts a new sequence.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        // Delays add up, so the blocks vanish 0.2, 0.5, 1.0, 1.5, 2.1 and 2.7 seconds after the
        // exit.
        yield return new WaitForSeconds(0.2f);
        block1.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        block2.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        block3.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        block4.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        block5.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        block6.SetActive(false);
    }
}
