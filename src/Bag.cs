/*
 * Each frame, writes the PlayerPrefs integer keyed by the chosen enum name, BagJ or BagB, into
 * this label.
 */
using UnityEngine;

public class Bag : MonoBehaviour
{
	public enum BagChoose
	{
		BagJ,
		BagB
	}

	public Bag.BagChoose Choose;

	private UILabel jewel;

	private void Start()
	{
		this.jewel = base.GetComponent<UILabel>();
	}

	private void Update()
	{
		this.jewel.text = PlayerPrefs.GetInt(this.Choose.ToString()).ToString();
	}
}
