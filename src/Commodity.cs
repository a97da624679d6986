/*
 * Shows on a label how many of the chosen item the player holds. It re-reads the PlayerPrefs count
 * of the same name every frame, so purchases and chest rewards appear without any notification.
 */
using UnityEngine;

public class Commodity : MonoBehaviour
{
	public enum commodity
	{
		ShangPinA,
		ShangPinB,
		FullBlood,
		JiaoSeA,
		JiaoSeB,
		BagJ,
		BagB,
	}
	public commodity Choose;

	UILabel number;
	// Use this for initialization
	void Start ()
	{
		number = GetComponent<UILabel> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The checks are independent, but Choose holds one value, so only one label update runs. A
		// key that was never written reads as 0.
		if(Choose==commodity.ShangPinA)
		{
			number.text=PlayerPrefs.GetInt ("ShangPinA").ToString();
		}
		if(Choose==commodity.ShangPinB)
		{
			number.text=PlayerPrefs.GetInt ("ShangPinB").ToString();
		}
		if(Choose==commodity.FullBlood)
		{
			number.text=PlayerPrefs.GetInt ("FullBlood").ToString();
		}
		if(Choose==commodity.JiaoSeA)
		{
			number.text=PlayerPrefs.GetInt ("JiaoSeA").ToString();
		}
		if(Choose==commodity.JiaoSeB)
		{
			number.text=PlayerPrefs.GetInt ("JiaoSeB").ToString();
		}
		if(Choose==commodity.BagJ)
		{
			number.text=PlayerPrefs.GetInt ("BagJ").ToString();
		}
		if(Choose==commodity.BagB)
		{
			number.text=PlayerPrefs.GetInt ("BagB").ToString();
		}

	}
}
