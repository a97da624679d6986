/*
 * Unlock button priced by Setlabel. When a click finds enough saved jewels, it plays the parent's
 * sound, marks the key as 1, swaps the sprite, enables that button and then hides itself.
 * Otherwise it loads the LackManeyJewe scene and plays its own sound.
 */
using UnityEngine;

public class UnblockButton : MonoBehaviour
{
	private int Deduction;

	private string key;

	public UILabel label;

	public UISprite sprit;

	private AudioSource music_unlook;

	private AudioSource music_look;

	private void Awake()
	{
		music_unlook = base.transform.parent.GetComponent<AudioSource>();
		music_unlook.Stop();
		music_look = base.GetComponent<AudioSource>();
		music_look.Stop();
	}

	private void Update()
	{
	}

	public int SetDeduction
	{
		set
		{
			this.Deduction = value;
		}
	}

	public string SetNam
	{
		set
		{
			this.key = value;
		}
	}

	public void Setlabel(int price, string key)
	{
		this.Deduction = price;
		this.key = key;
		this.label.text = price.ToString();
	}

	private void OnClick()
	{
		int jewel = PlayerPrefs.GetInt("Jewel");
		if (jewel >= this.Deduction)
		{
			// Jewels are charged only while the key is still 0, so a key that is already unlocked
			// is marked again at no cost.
			if (PlayerPrefs.GetInt(this.key) == 0)
			{
				PlayerPrefs.SetInt("Jewel", jewel - this.Deduction);
			}
			this.music_unlook.Play();
			PlayerPrefs.SetInt(this.key, 1);
			this.sprit.spriteName = "Box7";
			this.sprit.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = true;
			base.gameObject.SetActive(false);
		}
		else
		{
			Application.LoadLevelAdditive("LackManeyJewe");
			this.music_look.Play();
		}
	}
}
