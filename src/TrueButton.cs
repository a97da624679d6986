/*
 * On click, either destroys this UI's root object or calls exitSdk on the Billing component of the
 * object named NetWork, found at Start.
 */
using System;
using UnityEngine;

public class TrueButton : MonoBehaviour
{
	public enum truebutton
	{
		destroy,
		exit
	}

	public TrueButton.truebutton choose;

	private GameObject netWork;

	private void Start()
	{
		this.netWork = GameObject.Find("NetWork");
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (this.choose == TrueButton.truebutton.destroy)
		{
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
		}
		if (this.choose == TrueButton.truebutton.exit)
		{
			this.netWork.GetComponent<Billing>().exitSdk();
		}
	}
}
