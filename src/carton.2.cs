/*
 * Placeholder component whose Start and Update are both empty.
 */
using UnityEngine;

public class carton : MonoBehaviour
{
    
    void Start()
    {

    }

    void Update()
    {
     
    }
}
