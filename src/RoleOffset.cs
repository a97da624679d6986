/*
 * Snaps this object to its parent each LateUpdate, then offsets and turns it along the bend of the
 * road piece that RoleSee reports. That RoleSee sits on the object tagged RoleFbx. Besides
 * following the position, it aims its forward axis along the curve's tangent.
 */
using UnityEngine;

public class RoleOffset : MonoBehaviour {
	
	public GameObject magnet;
	
	private GameObject channel;
	
	private Bending bending;
	
	private GameObject[] objs;

	private float rotate_y;
	
	private GameObject tagetFind;
	
	private float peak;
	private float cycle;
	private float starezero;
	
	private const float GOLDEN_RATIO = 0.618f;

	void Start () {
		tagetFind=GameObject.FindWithTag("RoleFbx");
	}

	void LateUpdate ()
	{
		transform.position = transform.parent.position;
		
		channel=tagetFind.GetComponent<RoleSee>().GetChannel();
		bending=channel.GetComponent<Bending>();

		peak = bending.GetPeak();
		cycle = bending.GetCycle();
		starezero = bending.GetStarzero ();
		
		switch (bending.GetMyRandom()){
		case 0:
			transform.position += new Vector3(peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak,GOLDEN_RATIO*peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak*GOLDEN_RATIO, 0);
			// rotate_y is the slope of the x offset with respect to z, peak·2π/cycle·cos(θ+π/2).
			// Rotating forward onto (slope, 0.618·slope, 1) lines the object up with the curve,
			// and at z equal to starezero the slope is 0.
			rotate_y = peak*2*Mathf.PI/cycle * Mathf.Cos(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2));
			transform.rotation = Quaternion.FromToRotation (new Vector3 (0, 0, 1), new Vector3 (rotate_y, GOLDEN_RATIO * rotate_y, 1));
			break;
		case 1:
			transform.position += new Vector3(peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak, 0 , 0);
			rotate_y = peak*2*Mathf.PI/cycle * Mathf.Cos(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2));
			transform.rotation = Quaternion.FromToRotation (new Vector3 (0, 0, 1), new Vector3 (rotate_y, 0, 1));
			break;
		case 2:
			transform.position += new Vector3(0, GOLDEN_RATIO*peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak*GOLDEN_RATIO, 0);
			rotate_y = peak*2*Mathf.PI/cycle * Mathf.Cos(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2));
			transform.rotation = Quaternion.FromToRotation (new Vector3 (0, 0, 1), new Vector3 (0, GOLDEN_RATIO*rotate_y, 1));
			break;
		default:
			// Rotating a vector onto itself yields the identity rotation.
			transform.rotation = Quaternion.FromToRotation (new Vector3 (0, 0, 1), new Vector3 (0, 0, 1));
			break;
		}
	}
}
