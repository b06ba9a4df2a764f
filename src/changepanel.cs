/*
 * Shows the money saved under MoneyPrize and the info panel for whichever of three bikes is
 * active, and change re-syncs the panels after the shown bike switches.
 */
using UnityEngine;
using UnityEngine.UI;

public class changepanel : MonoBehaviour
{
    public GameObject bike1;
    public GameObject bike2;
    public GameObject bike3;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    public Text money;
    // Start is called before the first frame update
    void Start()
    {
       money.text = PlayerPrefs.GetInt("MoneyPrize",0).ToString();
         // Start only turns panels on, so the panels of inactive bikes must start hidden.
         if(bike1.activeInHierarchy)
            {
                panel1.SetActive(true);
            }
        if (bike2.activeInHierarchy)
        {
            panel2.SetActive(true);
        }
        if (bike3.activeInHierarchy)
        {
            panel3.SetActive(true);
        }
    }

    public void change()
    {
        // The checks run in order, so if more than one bike is active the last matching one wins.
        if (bike1.activeInHierarchy)
        {
            panel1.SetActive(true);
            panel2.SetActive(false);
            panel3.SetActive(false);
        }
        if (bike2.activeInHierarchy)
        {
            panel2.SetActive(true);
            panel1.SetActive(false);
            panel3.SetActive(false);
        }
        if (bike3.activeInHierarchy)
        {
            panel3.SetActive(true);
            panel2.SetActive(false);
            panel1.SetActive(false);
        }
    }
    
}
