/*
 * Prints a start marker, then hides this object's first child on a left mouse click and shows it
 * again on a right click.
 */
using UnityEngine;

public class cs : MonoBehaviour
{
    void Start()
    {
        print(1 + "Start");
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

        if(Input.GetMouseButtonDown(1))
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
