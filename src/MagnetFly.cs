/*
 * A recycled pickup in a flying run. Each frame it slides backward at the role's stillness speed.
 * Once it is behind z -1, it either jumps ahead of its farthest sibling, if that stays short of
 * the role's fly distance, or returns to its parent and deactivates. Inside a "citie" trigger it
 * is pulled toward the role, and GetColliderCitie reports whether that pull is active.
 */
using UnityEngine;


public class MagnetFly : MonoBehaviour
{
	
	//创建一个临时变量用于引用角色
	private GameObject temporaryObj;
	private Vector3 direction;
	RoleSports rolesports;
	private Vector3 force;//吸力
	public Vector3 qwerdf;
	float starezero;
	bool iscollidercitie;//碰撞机

	void Start ()
	{
		temporaryObj = transform.parent.gameObject.GetComponent<BufferFlyGold> ().GetRoleFather ();//查找角色自身
		rolesports=temporaryObj.GetComponent<RoleSports>();
	}

	void OnTriggerStay(Collider citie)
	{
		if(citie.tag=="citie")
		{
			if(!iscollidercitie)
			{
				iscollidercitie=true;
			}

			force=(temporaryObj.transform.position-transform.position+new Vector3(0,0,0.1f))*100;
			force=Vector3.ClampMagnitude(force,1)*20;
			transform.position+=force*Time.deltaTime;
		}
		else
		{
			// OnTriggerStay runs once per overlapping collider, so the flag reflects the last
			// collider reported in that physics step.
			if(iscollidercitie)
			{
				iscollidercitie=false;
			}
		}
	}
	public bool GetColliderCitie()
	{
		return iscollidercitie;
	}

	public float GetFarZ()
	{
		// With no siblings the result stays negative infinity even after the spacing is added.
		float farZ=Mathf.NegativeInfinity;
		foreach(Transform child in transform.parent.transform)
		{
			if(child!=transform)
			{
				if(child.transform.position.z>farZ)
				{
					farZ=child.transform.position.z;
				}
			}
		}
		farZ+=transform.parent.gameObject.GetComponent<BufferFlyGold> ().GetSpacing ();

		return farZ;
	}
	public  float GetAngleY()
	{
		float shujuz=Mathf.NegativeInfinity;
		// Returns the y angle of the farthest sibling plus GetAngleSpacing, or just the spacing
		// when there are no siblings.
		float shujuy=0f;
		
		foreach(Transform child in transform.parent.transform)
		{
			if(child!=transform)
			{
				if(child.transform.position.z>shujuz)
				{
					shujuz=child.transform.position.z;
					shujuy=child.transform.eulerAngles.y;
					
				}
			}
		}
		shujuy+=transform.parent.gameObject.GetComponent<BufferFlyGold> ().GetAngleSpacing ();

		return shujuy;
	}
	// Update is called once per frame
	void Update ()
	{
		if(!collider.isTrigger)
		{
		collider.isTrigger=true;
		}
		transform.Translate (Vector3.back * Time.deltaTime * rolesports.GetStillnessSpeed ());
		if (transform.position.z < -1) {
			if(GetFarZ() < temporaryObj.GetComponent<RoleSports> ().GetFlyDistance())
			{
				float flySpeedX=transform.parent.gameObject.GetComponent<BufferFlyGold> ().GetPositionX();
				transform.position = new Vector3 (flySpeedX, rolesports.GetflyHighly(), GetFarZ ());

				// Restarts the child GoldFly for the reused object.
				gameObject.GetComponentInChildren<GoldFly>().Start();

			}else
			{
				transform.position=transform.parent.position;
				gameObject.SetActive(false);
			}
		}

	
	}
}
