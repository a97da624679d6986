/*
 * On the first click only, additively loads the InitialState scene and destroys this UI's root
 * object.
 */
using System;
using UnityEngine;

public class EndGame : MonoBehaviour
{
	private bool once;

	private void Start()
	{
		this.once = true;
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (this.once)
		{
			this.once = false;
			Application.LoadLevelAdditive("InitialState");
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
		}
	}
}
