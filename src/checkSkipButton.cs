using UnityEngine;

public class checkSkipButton : MonoBehaviour
{
    public skipanim SkipAnim;
    public GameObject skip_button;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// It only sets the button active when it is already active, so the state never changes.
    /// </summary>
    public void CheckSkipButton()
    {
        if(skip_button.activeInHierarchy)
        {

            skip_button.SetActive(true);
        }
    }
}
