/*
 * Buys one level of an upgrade with jewels. The level is stored in PlayerPrefs under the enum name
 * and capped at 10. The price of the next level is GloldORJewel[level].y, so the array needs at
 * least ten entries.
 */
using UnityEngine;

public class BuyLevelup : MonoBehaviour
{
	public enum commodity
	{
		JiaoSeA,
		JiaoSeB,
		Force,//力量
		FlightRating,//飞行能力
		GoldLevel,//吸金能力
		starEnergy,
		levelupEnergy,
		twoScore//双倍金币
	}
	public commodity Choose;

	public int DeductionJewel;//抵扣珠宝的数量
	int LevelCap=10;

	int Grade;//升级的重数

	public Vector3[] GloldORJewel;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		int number = PlayerPrefs.GetInt (Choose.ToString ());
		// Keeps the button disabled at the cap even when the level reached 10 some other way.
		if (number == LevelCap && GetComponent<UIButton> ().isEnabled) {
			GetComponent<UIButton>().isEnabled=false;
		}
		if (number < LevelCap) {
			DeductionJewel = (int)GloldORJewel [number].y;
		}
	}
	void OnClick()
	{

				int basisJewel=PlayerPrefs.GetInt("Jewel");
				if(basisJewel>=DeductionJewel)
				{
			int grade = PlayerPrefs.GetInt (Choose.ToString());
					if(grade<LevelCap)
					{
			PlayerPrefs.SetInt (Choose.ToString(), grade + 1);
						PlayerPrefs.SetInt("Jewel",basisJewel-DeductionJewel);
						transform.parent.parent.GetComponent<Buy_faled>().PalySucceed ();
					}
					// A grade of 9 has just been raised to 10, so the button is disabled right
					// after the last purchase.
					if(grade==LevelCap-1)
					{
						GetComponent<UIButton>().isEnabled=false;
					}
				}
				else
				{
						Application.LoadLevelAdditive("LackManeyJewe");
					transform.parent.parent.GetComponent<Buy_faled>().PalyFail ();
						//购买失败
				}
	}

	public int GetDeductionJewel()
	{
		return DeductionJewel;
	}
	public bool GetisLevelCap()
	{
		int grade = PlayerPrefs.GetInt (Choose.ToString());
		if(grade>=LevelCap)
		{
			return true;
		}
		return false;
	}
}
