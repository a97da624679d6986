/*
 * Keeps this object at a fixed height above its parent and bends its position along the road piece
 * that RoleSee currently reports, so it follows the same curve as the character. Each LateUpdate
 * first resets the position from the parent and only then adds the bend, so offsets never pile up
 * from frame to frame.
 */
using UnityEngine;

public class EffectRole : MonoBehaviour {
	
	public GameObject channel;
	
	public GameObject fuwuti;
	
	private Bending bending;
	
	private GameObject[] objs;

	public GameObject tagetFind;
	
	private float positionY;

	public float peak;
	private float cycle;
	private float starezero;
	
	private const float GOLDEN_RATIO = 0.618f;

	void Start () {
		// Height above the parent is captured once here, and LateUpdate reuses it every frame.
		positionY = transform.position.y - transform.parent.position.y;
	}

	void LateUpdate ()
	{
		transform.position = transform.parent.position + new Vector3 (0, positionY, 0);
		channel=tagetFind.GetComponent<RoleSee>().GetChannel();
		bending=channel.GetComponent<Bending>();

		peak = bending.GetPeak();
		cycle = bending.GetCycle();
		starezero = bending.GetStarzero ();
		
		switch (bending.GetMyRandom()){
		case 0:
			transform.position += new Vector3(peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak,GOLDEN_RATIO*peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak*GOLDEN_RATIO, 0);
			break;
		case 1:
			transform.position += new Vector3(peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak, 0, 0);
			break;
		case 2:
			transform.position += new Vector3(0,GOLDEN_RATIO*peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak*GOLDEN_RATIO, 0);
			break;
		default:
			break;
		}

	}
}
