/*
 * On click, swaps the child sprite to Box6, saves the grid's ID under RoleTrue, then calls
 * SetRoleNumber on the protagonist's RoleSports.
 */
using UnityEngine;

public class ChooesButton : MonoBehaviour
{
	public MyGrild mys;

	private GameObject collisionBody;

	private void Start()
	{
		this.collisionBody = GameObject.FindWithTag("protagonist");
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		base.GetComponentInChildren<UISprite>().spriteName = "Box6";
		PlayerPrefs.SetInt("RoleTrue", this.mys.GetID());
		this.collisionBody.GetComponent<RoleSports>().SetRoleNumber();
	}
}
