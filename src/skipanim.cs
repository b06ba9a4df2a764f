/*
 * Lets a button speed up two named animation clips by 26 times. After 13.5 seconds of scaled game
 * time, it hides that button and sets skip_bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class skipanim : MonoBehaviour
{
    public Animation anim;
    public Animation camera;
    public GameObject skipbutton;
    public bool skip_bool;

    void Start()
    {
        StartCoroutine(waitanddisable());
    }

    public void skip()
    {
        anim["main menu button"].speed = 26f;
        camera["ship main menu"].speed = 26f;
    }

    IEnumerator waitanddisable()
    {
        yield return new WaitForSeconds(13.5f);
        skipbutton.SetActive(false);
        skip_bool = true;
    }
}
