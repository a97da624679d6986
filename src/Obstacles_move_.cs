/*
 * Moves an obstacle forward once the camera comes within distance units of it, and bends its mesh
 * into the sine-shaped channel. Awake finds the camera, the protagonist's RoleSports and the
 * channel's Bending. Start bends the mesh once at the starting position. While the obstacle moves,
 * Update restores the unbent vertices, translates, and bends them again for the new z. The bend
 * type, amplitude and wavelength come from Bending for each vertex, so the shape follows the
 * channel wherever the obstacle is.
 */
using UnityEngine;

public class Obstacles_move_ : MonoBehaviour
{
    public GameObject cameraTransform;
    private Mesh mesh;
    private Bending bending;

    public GameObject channel;

    /// <summary>
    /// Unbent vertex positions, used as the base for every bend so offsets never pile up.
    /// </summary>
    private Vector3[] verticesOriginal;//存储顶点数组
    private Vector3[] verticesAppearance;//存储顶点数组

    public float speed = 4;
    public int distance = 30;
    public GameObject roleFather;
    RoleSports rolesports;

    void Awake()
    {
        cameraTransform = GameObject.Find("Main Camera");
        roleFather = GameObject.FindWithTag("protagonist");
        rolesports = roleFather.GetComponent<RoleSports>();
        bending = channel.GetComponent<Bending>();
        mesh = GetComponent<MeshFilter>().mesh;

    }

    void Start()
    {//获取到mesh中的顶点数据
        verticesOriginal = mesh.vertices;
        // Each read of mesh.vertices returns a separate copy, so editing verticesAppearance leaves
        // verticesOriginal unbent.
        verticesAppearance = mesh.vertices;

        for (int i = 0; i < verticesOriginal.Length; i++)
        {
            // Case 0 offsets x and y, case 1 only x and case 2 only y, and any other value leaves
            // the vertex as it is. The offset is peak*sin(2π(z/cycle)+π/2)+peak, where z is the
            // vertex's local z plus the object's z, so it ranges from 0 to twice peak. For
            // example, with peak 1, cycle 40 and z 10, the sine of π is 0 and the offset is 1.
            switch (bending.GetMyRandom() )
            {
                case 0:
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0);
                    
                    break;
                case 1:
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0, 0);
                    break;
                case 2:
                    verticesAppearance[i] = verticesAppearance[i] + new Vector3(0, bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0);
                    break;
                default:
                    break;
            } //<-----设置波动

        }



        mesh.vertices = verticesAppearance;
        // Bounds are refreshed so culling uses the bent extents, not the original ones.
        mesh.RecalculateBounds();



        // Only logs a warning; speed is not limited to the protagonist's stillness speed.
        if (speed > rolesports.GetStillnessSpeed())
            print("物体的移动速度 不能比角色移动的快！！!");


    }

    void Update()
    {
        // The camera distance uses the world z, which already holds the parent's z.
        if (cameraTransform.transform.position.z > transform.position.z - distance)
        {
            // Putting the unbent vertices back first means the new bend is computed from the
            // original shape, not added on top of last frame's.
            mesh.vertices = verticesOriginal; //<--------重置波动
            // Moves speed units per second along local +z, scaled by frame time.
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
            // Takes fresh copies of the restored vertices, one kept unbent and one to be bent.
            verticesOriginal = mesh.vertices;
            verticesAppearance = mesh.vertices;

            for (int i = 0; i < verticesOriginal.Length; i++)
            {
                switch (bending.GetMyRandom())
                {
                    case 0:
                        verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0);
                        break;
                    case 1:
                        verticesAppearance[i] = verticesAppearance[i] + new Vector3(bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0, 0);
                        break;
                    case 2:
                        verticesAppearance[i] = verticesAppearance[i] + new Vector3(0, bending.GetPeak() * Mathf.Sin(2.0f * Mathf.PI * ((verticesAppearance[i].z + transform.position.z) / bending.GetCycle()) + Mathf.PI / 2) + bending.GetPeak(), 0);
                        break;
                    default:
                        break;
                }//<---------设置波动
            }

            mesh.vertices = verticesAppearance;
            mesh.RecalculateBounds();
        }
    }
}
