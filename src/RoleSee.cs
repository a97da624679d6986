/*
 * Places this object over its parent with a smoothed height, chooses which road piece is the
 * current channel, and applies that piece's bend offset and tangent rotation. RoleSportsUpdate
 * does all of this in one pass. Other scripts read the chosen piece through GetChannel, and the
 * bend's x offset at z 0 through GetPozitionX. When the current piece's far end falls behind z 0,
 * its Bending is switched off and the nearest qualifying piece is switched on.
 */
using UnityEngine;

public class RoleSee : MonoBehaviour {

	private const float GOLDEN_RATIO = 0.618f;

	private GameObject channel;
	
	public GameObject fuwuti;

	private GameObject figureFbx;
	
	private Bending bending;
	
	private GameObject[] objs;

	private float rotate_y;
	
	private float channelCycle;

	public float hight;

	public GameObject roadObj;

	private float tropoy;

	private float peak;
	private float cycle;
	private float starezero;

	/// <summary>
	/// This is the fraction of the remaining gap closed per call: moving from 0 toward a target of
	/// 1, the height goes to 0.21 and then about 0.376.
	/// </summary>
	private float smoothleft=0.21f;

	private float offsetvalue ;

	private float newPositionX;
	private float newPositionY;

	private float f;

	// Use this for initialization
	void Start () {
		newPositionX = transform.position.x;
		newPositionY = transform.position.y;
	}

	//由服务体发出 只有角色动画不确定的时候才会回调此方法
	public void RoleSportsUpdate(){
		if(figureFbx==null){
			figureFbx = fuwuti.GetComponent<RoleSports>().GetSettemporaryObj;
			if(figureFbx == null) print("没找到");
		}
		// Height follows the parent while IsGround, GetIsFlyquan or GetIsGaoTiao is true, or while
		// the local height is above 1.5; otherwise it keeps its last value.
		if (fuwuti.GetComponent<RoleSports>().IsGround() || figureFbx.GetComponent<AnimatorScript>().GetIsFlyquan() || fuwuti.GetComponent<RoleSports>().GetIsGaoTiao()) {
			newPositionY = Mathf.Lerp(newPositionY,transform.parent.position.y + hight,smoothleft);
		} else if(transform.localPosition.y > 1.5f){
			newPositionY = Mathf.Lerp(newPositionY,transform.parent.position.y+hight,smoothleft);
		}
		newPositionX = transform.parent.position.x;
		if(fuwuti.GetComponent<RoleSports>().GetrunwayBool()){
			transform.position=new Vector3(newPositionX,newPositionY,transform.parent.position.z);
		}else{
			transform.position=new Vector3(newPositionX,newPositionY,transform.parent.position.z);
		}
		
		// A missing channel, or one whose end (z plus cycle) is behind z 0, triggers a switch. The
		// old piece's SetOnOff goes false before the new one is set true.
		if(!channel || channel.transform.position.z+channelCycle<0){
			if(channel) bending.SetOnOff=false;
			channel = GetMyObj();
			channelCycle=channel.GetComponent<Bending>().GetCycle();
			bending = channel.GetComponent<Bending> ();
			bending.SetOnOff = true;
		}
		
		
		peak = bending.GetPeak();
		cycle = bending.GetCycle();
		starezero = bending.GetStarzero ();
		
		switch (bending.GetMyRandom()){
		case 0:
			transform.position += new Vector3(peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak,GOLDEN_RATIO*peak*Mathf.Sin(2*Mathf.PI*((transform.position.z-starezero)/cycle)+(Mathf.PI/2))-peak*GOLDEN_RATIO, 0);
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
			transform.rotation = Quaternion.FromToRotation (new Vector3 (0, 0, 1), new Vector3 (0, 0, 1));
			break;
		}
	}

	public GameObject GetChannel(){
		return channel;
	}

	/// <summary>
	/// Uses the peak, cycle and starezero cached by the last RoleSportsUpdate, so that call must
	/// have run first. For example, peak 2, cycle 100 and starezero −25 give a phase of π and an
	/// offset of −2.
	/// </summary>
	public float GetPozitionX(){
		float offset = 0;
		switch (bending.GetMyRandom()){
		case 0:
			offset=peak*Mathf.Sin(2*Mathf.PI*((-starezero)/cycle)+(Mathf.PI/2))-peak;
			break;
		case 1:
			offset=peak*Mathf.Sin(2*Mathf.PI*((-starezero)/cycle)+(Mathf.PI/2))-peak;
			break;
		case 2:
			break;
		default:
			break;
		}
		return offset;
	}
	
	/// <summary>
	/// Returns the piece nearest to this object by squared distance, among pieces at z ≤ 0 and x
	/// exactly 0. This leaves out pieces that Road has parked or placed at another x, and it
	/// returns null if none qualifies.
	/// </summary>
	private GameObject GetMyObj(){
		objs=roadObj.GetComponent<Road>().GetRoadObj();
		float distance = Mathf.Infinity;  
		GameObject closest = null;  
		Vector3 position = transform.position;
		foreach(GameObject go in objs){
			Vector3 diff = (go.transform.position - position);
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance) {  
		
				if(go.transform.position.z<=0){
					if(go.transform.position.x ==0){
						closest = go;  
						distance = curDistance; 
					}
				}
			}
		}
		
		return closest;
	}
}
