/*
 * While inside a trigger tagged "citie", pulls this object toward the role found through the
 * parent's Bending component, aiming slightly above and ahead of it.
 */
using UnityEngine;


public class Magnet : MonoBehaviour
{
	
	//创建一个临时变量用于引用角色
	private GameObject temporaryObj;
	private Vector3 direction;
	private Vector3 force;//吸力
	
	

	void Start ()
	{
		temporaryObj = transform.parent.gameObject.GetComponent<Bending> ().GetRoleFather ();//查找角色自身
	}

	void OnTriggerStay(Collider citie)
	{
		if(citie.tag=="citie")
		{
			force=(temporaryObj.transform.position-transform.position+new Vector3(0,0.5f,0.1f))*100;
			// Scaling by 100 before clamping to length 1 means any gap larger than 0.01 moves at
			// the full 20 units per second.
			force=Vector3.ClampMagnitude(force,1)*20;
			transform.position+=force*Time.deltaTime;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{


	
	}
}
