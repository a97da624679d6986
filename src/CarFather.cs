/*
 * Reports whether this car group should be active: GetRange is true only when its z is below Range
 * and its parent sits at x exactly 0.
 */
using UnityEngine;

public class CarFather : MonoBehaviour
{
    public float Range;
    public float currentZ;

    // Use this for initialization
    void Start()
    {
        // With Range 0 GetRange is true only for negative z, so a warning is printed.
        if (Range == 0)
        {
            print("车组的激活范围没有设置！");
        }
    }

    // Update is called once per frame
    void Update()
    {
        currentZ = transform.position.z;
    }
    public bool GetRange()
    {
        if (transform.position.z < Range)
        {
            if (transform.parent.position.x == 0)
            {
                return true;
            }
        }
        return false;
    }
}
