/*
 * Every frame, shows the saved Jewel count from PlayerPrefs on this label; both enum choices
 * display the same value.
 */
using UnityEngine;

public class Jewel : MonoBehaviour
{
	public enum jewelEnum
	{
		DeathWindow,
		Mell
	}

	public Jewel.jewelEnum Choose;

	private UILabel jewel;

	private void Start()
	{
		this.jewel = base.GetComponent<UILabel>();
	}

	private void Update()
	{
		if (this.Choose == Jewel.jewelEnum.DeathWindow)
		{
			this.jewel.text = PlayerPrefs.GetInt("Jewel").ToString();
		}
		if (this.Choose == Jewel.jewelEnum.Mell)
		{
			this.jewel.text = PlayerPrefs.GetInt("Jewel").ToString();
		}
	}
}
