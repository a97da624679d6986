using UnityEngine;

/// <summary>
/// Shows the gold balance; a missing key reads as 0.
/// </summary>
public class GloldShop : MonoBehaviour
{
	[HideInInspector]
	private UILabel glods;
	private int gold;
	// Use this for initialization
	void Start ()
	{
		glods = GetComponent<UILabel> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		gold = PlayerPrefs.GetInt ("Playerglod", 0);
		glods.text = gold.ToString ();
		
	}
}
