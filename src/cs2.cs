/*
 * Prints 3OnEnable each time the component is enabled and 3Start once; on first activation
 * OnEnable runs before Start.
 */
using UnityEngine;

public class cs2 : MonoBehaviour
{
    void Start()
    {
        print(3 + "Start"); 
    }
    private void OnEnable()
    {
        print(3 + "OnEnable");
    }

    void Update()
    {
     
    }
}
