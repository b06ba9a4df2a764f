using UnityEngine;

public class game_manager : MonoBehaviour
{

    public GameObject[] characterlist;
    private int index;
  
    private GameObject _player;
    private int carSelected;
   
    /// <summary>
    /// Turns on only the car saved as "characterselected"; this relies on the same child-order and
    /// unique-name rules as the selection screen.
    /// </summary>
    public void Awake()
    {
        

        carSelected = PlayerPrefs.GetInt("characterselected", 0);
        index = carSelected;
        Debug.Log("car seleced " + carSelected);
       
        //reading which bike u selected and enabling it from the array.
        foreach (GameObject g in characterlist)
        {

            if (g.name != g.transform.parent.GetChild(carSelected).gameObject.name)
            {
                g.SetActive(false);//deactivated bike
                Debug.Log("value check " + g.transform.parent.GetChild(carSelected).gameObject.name);

            }
            else
            {
                g.SetActive(true);//enabled bike

            }
        }

    }

    // Start is called before the first frame update
    public void Start()
    {


       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void quit()
    {
        // Only quits if Escape went down in the same frame this is called.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Quit");
            Application.Quit();
        }
    }
    public void RESUME()
    {
        Time.timeScale = 1f;
    }
    public void QUITT()
    {
        Application.Quit();
        Debug.Log("QUIT");
    }

   
}
