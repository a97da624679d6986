/*
 * When the current touch has moved more than 10 units horizontally, steps the saved Role index up
 * or down. It clamps the index to the parent's child count, saves it and realigns the grid two
 * levels up.
 */
using UnityEngine;

public class MoveMous : MonoBehaviour
{
	private MyGrild mygrid;

	private Vector4 offer;

	private float aaa;

	private int roleId;

	private int numberChind;

	private float dragThreshold = 10f;

	private void Start()
	{
		this.mygrid = base.transform.parent.parent.GetComponent<MyGrild>();
		this.numberChind = base.transform.parent.childCount;
		this.roleId = PlayerPrefs.GetInt("Role");
	}

	private void OnPress()
	{
		// A drag to the left raises the index; a drag to the right lowers it.
		if (UICamera.currentTouch.totalDelta.x < -this.dragThreshold)
		{
			this.roleId = PlayerPrefs.GetInt("Role");
			this.roleId++;
			print("后" + this.roleId);
			this.IdJi();
		}
		else if (UICamera.currentTouch.totalDelta.x > this.dragThreshold)
		{
			this.roleId = PlayerPrefs.GetInt("Role");
			this.roleId--;
			this.IdJi();
		}
	}

	private void IdJi()
	{
		if (this.roleId < 0)
		{
			this.roleId = 0;
		}
		if (this.roleId >= this.numberChind)
		{
			this.roleId = this.numberChind - 1;
		}
		PlayerPrefs.SetInt("Role", this.roleId);
		// With 4 siblings, index 5 clamps to 3 and the grid receives 2.
		this.mygrid.MyAlignment(this.roleId - 1);
	}

	private void Update()
	{
	}
}
