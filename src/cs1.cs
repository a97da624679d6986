using UnityEngine;

/// <summary>
/// This only logs "2Start", which is used to see the order of Start calls.
/// </summary>
public class cs1 : MonoBehaviour
{
    void Start()
    {
        print(2 + "Start");
    }

    // Update is called once per frame
    void Update()
    {
     
    }
}
