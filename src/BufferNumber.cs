/*
 * Hands out the childisbuuf objects in turn, round-robin, and hides them all at Awake.
 */
using UnityEngine;

public class BufferNumber : MonoBehaviour
{
    public GameObject[] childisbuuf;      // 这个有子物体的道具

   

    GameObject lend;
    int number;

    // Use this for initialization
    void Awake()
    {
        foreach( GameObject child in childisbuuf)
        {
            child.SetActive(false);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public GameObject GetLend()
    {
        // Example with 3 children: calls return [0], [1], [2], then number 3 wraps to 0 and [0]
        // again.
        if(number >= childisbuuf.Length)
        {
            number -= childisbuuf.Length;
        }
        number++;
        return childisbuuf[number - 1];
    }
}
