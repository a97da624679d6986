/*
 * Each frame, once the camera is more than 5 units past this terrain piece in z, moves the piece
 * 40 units forward along its local z.
 */
using UnityEngine;

public class Terrain : MonoBehaviour
{
    const byte FIVE = 5;
    const byte ZERO = 0;
    const byte FORTY = 40;
    public Transform cameatransform;

    void Update()
    {
        if (cameatransform.position.z > transform.position.z + FIVE)
        {
            transform.Translate(new Vector3(ZERO , ZERO , FORTY));
        }
    }

}
