using UnityEngine;

/// <summary>
/// Has no behaviour, so it only serves as a component on the object.
/// </summary>
public class bdextradeleltekerniha : MonoBehaviour

{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
