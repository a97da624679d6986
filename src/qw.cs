/*
 * Logs the object's name at Awake and at Start; Update and LateUpdate do nothing.
 */
using UnityEngine;

public class qw : MonoBehaviour
{
    void Awake()
    {
        print("qw" + gameObject.name +";Awek");
    }
    void Start()
    {
        print("qw" + gameObject.name + ";Start");
    }

    void Update()
    {
     
    }

    void  LateUpdate()
    {

	}
}
