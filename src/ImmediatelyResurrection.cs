/*
 * On click, charges jewels from PlayerPrefs and calls ChunGe on the protagonist's RoleSports. When
 * there are too few jewels, it loads InitialState additively instead. Either way, this UI's root
 * is destroyed.
 */
using System;
using UnityEngine;

public class ImmediatelyResurrection : MonoBehaviour
{
	public GameObject collisonbody;

	private bool isoff;

	private void Awake()
	{
		this.collisonbody = GameObject.FindWithTag("protagonist");
	}

	private void Start()
	{
		this.isoff = false;
	}

	private void Update()
	{
		if (this.isoff)
		{
			UnityEngine.Object.Destroy(base.transform.root.gameObject);
		}
	}

	private void OnClick()
	{
		int jewel = PlayerPrefs.GetInt("Jewel");
		if (this.collisonbody != null)
		{
			int price = this.collisonbody.GetComponent<RoleSports>().GetfirstNfailures();
			// The price doubles with each failure: 1 failure costs 1 and 3 cost 4. At 0 failures
			// the 0.5 truncates to 0.
			price = (int)Mathf.Pow(2f, price - 1);
			if (jewel >= price)
			{
				PlayerPrefs.SetInt("Jewel", jewel - price);
				this.collisonbody.GetComponent<RoleSports>().ChunGe();
				UnityEngine.Object.Destroy(base.transform.root.gameObject);
			}
			else
			{
				Application.LoadLevelAdditive("InitialState");
				UnityEngine.Object.Destroy(base.transform.root.gameObject);
			}
		}
		else
		{
			print(" 未找到游戏对象请检查；——复活按钮");
		}
	}
}
