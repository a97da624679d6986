/*
 * Bends this object's mesh each frame to follow the road curve described by the Bending component
 * on channel. Awake caches the mesh and Bending, Start keeps the unbent vertices, and Update
 * offsets each vertex by peak * sin(2π * (z + own z) / cycle) + peak in x, y or both, depending on
 * GetMyRandom, then recalculates the bounds.
 */
using UnityEngine;

public class Carriage : MonoBehaviour
{
    Mesh mesh;
    Bending bending;          //  弯道引用
    public GameObject channel;              // 总路
    Vector3[] verticesOriginal;
    Vector3[] verticesAppearance;

    void Awake()
    {
        mesh = GetComponent<MeshFilter>().mesh;        //获取顶点信息（没有勾选Read-write Enabled开启读写）
        bending = channel.GetComponent<Bending>();      // 弯道脚本
    }

    // Use this for initialization
    void Start()
    {
        // The vertices property returns a new array on each read, so these are two separate
        // arrays.
        verticesOriginal = mesh.vertices;
        verticesAppearance = mesh.vertices;
    }

    // Update is called once per frame
    void Update()
    {
        // The unbent vertices are restored before being read back, so the offsets do not pile up
        // from frame to frame.
        mesh.vertices = verticesOriginal;

        verticesOriginal = mesh.vertices;
        verticesAppearance = mesh.vertices;

        for (int i = 0; i < verticesOriginal.Length; i++)
        {
            // Adding the parent position and subtracting it again at the end leaves only the wave
            // offset in the vertex, while the parent's z feeds the sine phase.
            verticesAppearance[i] += transform.parent.position;
            switch (bending.GetMyRandom())
            {
                case 0:
                    // The offset runs from 0 to 2 * peak: where the sine is 1 it is 2 * peak,
                    // where it is -1 it is 0. Case 0 shifts both x and y.
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2 *  Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle())) + bending.GetPeak() ,
                    bending.GetPeak() * Mathf.Sin(2 * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle())) + bending.GetPeak() ,

                    0);
                    break;
                case 1:
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2 * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle())) + bending.GetPeak() ,
                                                                                    0 ,
                                                                                    0);
                    break;
                case 2:
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(0,
                                                                                bending.GetPeak() * Mathf.Sin(2 * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle())) + bending.GetPeak() ,
                                                                                0);
                    break;
                // Any other curve type leaves the mesh unbent.
                default:
                    break;
            }
            
            verticesAppearance[i] -= transform.parent.position;
        }

        mesh.vertices = verticesAppearance;
        // Bounds must follow the bent shape or the mesh can be culled while still on screen.
        mesh.RecalculateBounds();
    }
}
