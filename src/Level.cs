/*
 * Splits a level from 0 to 10 across two progress bars. The front bar fills in steps of 0.2 up to
 * level 5 and the back bar covers levels 5 to 10, so level 7 shows front 1 and back 0.4.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	public enum LevelRole
	{
		JiaoSeA=0,
		JiaoSeB=1,
		Force=2,
		FlightRating=3,
		GoldLevel=4,
		starEnergy=5,
		levelupEnergy=6,
		twoScore=7

	}
	public enum Junction
	{
		front=0,
		back
	}

	public Junction forntandback;
	
	public LevelRole Choose;

	UISlider progressbar;

	// Use this for initialization
	void Start ()
	{
		progressbar = GetComponent<UISlider> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		int level = PlayerPrefs.GetInt(Choose.ToString());
		if (forntandback == Junction.front) {
			if (level < 5) {
				progressbar.value = 0.2f * level;
			} else {
				progressbar.value = 1f;
			}
		}
		if (forntandback == Junction.back) {
			if (level < 5) {
				progressbar.value = 0f;
			} else {
				progressbar.value = 0.2f * (level-5);
			}
		}
	}
}
