using UnityEngine;

/// <summary>
/// Looks up the character and its parent by tag and stops early if no "RoleFbx" object exists.
/// </summary>
public class MyCamera : MonoBehaviour
{
	public Transform target;//角色自身
	public GameObject roleFather;//角色父物体
	// Use this for initialization
	void Start ()
	{
		GameObject roleFbx = GameObject.FindWithTag ("RoleFbx");
		target = roleFbx ? roleFbx.transform : null;//角色自身
		if (!target) {//相机查找角色父物体	
			print ("相机找不到跟随的物体");
			return;
		}
		roleFather = GameObject.FindWithTag ("protagonist");//角色父物体

	}

	// Update is called once per frame
	void Update ()
	{

	}
}
