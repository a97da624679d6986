/*
 * Bends an obstacle's mesh so that it sits on the curved road piece that is its parent, and later
 * slides it backward while bending it again each frame. Awake reads the bend settings from the
 * parent's Bending and offsets every vertex by a cosine-shaped curve of its world depth. While the
 * target's CarFather returns true from GetRange, Update restores the straight vertices, moves the
 * object, then bends them again from the new depth.
 */
using UnityEngine;

public class ObstaclesMove : MonoBehaviour {
	/// <summary>
	/// 目标
	/// </summary>
	public Transform Target;
	/// <summary>
	/// 获取Mesh
	/// </summary>
	private Mesh mesh;
	/// <summary>
	/// 视线设置
	/// </summary>
	private Bending bending;
	/// <summary>
	/// 赛道
	/// </summary>
	private GameObject channel;
	
	/// <summary>
	/// These are the straight vertices, and every bend starts from them so that an offset is never
	/// applied on top of an earlier bend.
	/// </summary>
	private Vector3[] verticesOriginal;
	private Vector3[] verticesAppearance;
	
	private float peak;
	private float cycle;
	private float starezero;
	
	private const float GOLDEN_RATIO = 0.618f;
	public float Speed = 2.5f;


	void Awake () {
		channel = transform.parent.gameObject;
		bending = channel.GetComponent<Bending> ();
		mesh = GetComponent <MeshFilter> ().mesh;
		
		peak = bending.GetPeak ();
		cycle = bending.GetCycle ();
		starezero = bending.GetStarzero ();
		
		// Each read of mesh.vertices returns its own array, so bending the second copy leaves this
		// one straight.
		verticesOriginal = mesh.vertices;        //起始没有变形的的顶点 
		verticesAppearance = mesh.vertices;      //变形后的顶点数据 
		
		for (int i = 0; i < verticesOriginal.Length; i ++) {  
			// Mode 0 offsets x and y, mode 1 only x and mode 2 only y, with y scaled by 0.618; any
			// other value leaves the vertex flat. The x term equals
			// peak*(cos(2π(z−starezero)/cycle)−1). With peak 2, cycle 100 and z−starezero of 50 it
			// is −4 and y is −2.472, and at z equal to starezero both are 0.
			switch (bending.GetMyRandom()){
			case 0:
				verticesAppearance [i] = verticesAppearance [i] + new Vector3 (peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak, GOLDEN_RATIO * peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);  //变形过程
				break;
			case 1:
				verticesAppearance [i] = verticesAppearance [i] + new Vector3 (peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak, 0, 0);
				break;
			case 2:
				verticesAppearance [i] = verticesAppearance [i] + new Vector3 (0, GOLDEN_RATIO * peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);  //变形过程
				break;
			default:
				break;
			}
		} 

		mesh.vertices = verticesAppearance;     //给mesh的顶点重新复制
		mesh.RecalculateBounds ();              //计算模型的边界  因为会重叠
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Target.gameObject.GetComponent<CarFather> ().GetRange ()) {
			// The straight mesh goes back first so that this frame's bend is computed from unbent
			// vertices and not from last frame's result.
			mesh.vertices = verticesOriginal;       //复制顶点数据 
			transform.Translate(Vector3.back * Time.deltaTime * Speed);
			
			verticesOriginal = mesh.vertices;        //起始没有变形的的顶点 
			verticesAppearance = mesh.vertices;      //变形后的顶点数据 
			// The bend settings are read again each frame here rather than kept from Awake.
			peak = bending.GetPeak ();
			cycle = bending.GetCycle ();
			starezero = bending.GetStarzero ();
			
			for (int i = 0; i < verticesOriginal.Length; i ++) {  
				switch (bending.GetMyRandom()){
				case 0:
					verticesAppearance [i] = verticesAppearance [i] + new Vector3 (peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak, GOLDEN_RATIO * peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);  //变形过程
					break;
				case 1:
					verticesAppearance [i] = verticesAppearance [i] + new Vector3 (peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak, 0, 0);
					break;
				case 2:
					verticesAppearance [i] = verticesAppearance [i] + new Vector3 (0, GOLDEN_RATIO * peak * Mathf.Sin (2 * Mathf.PI * ((verticesAppearance [i].z + transform.position.z - starezero) / cycle) + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);  //变形过程
					break;
				default:
					break;
				}
			} 
			
			mesh.vertices = verticesAppearance;     //给mesh的顶点重新复制
			mesh.RecalculateBounds ();              //计算模型的边界  因为会重叠
		}
	}
}
