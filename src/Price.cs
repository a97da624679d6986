/*
 * Each frame copies a price into this label. Shop items show the BuyCommodity deduction. Jewel
 * level-ups show the next level's jewel cost, blanked once the cap is reached. Gold level-ups and
 * pay entries leave the text unchanged.
 */
using UnityEngine;

public class Price : MonoBehaviour
{
	public enum Species
	{
		Commodity,
		Levelup,
		pay,
	}
	public Species Choose;

	public enum money
	{
		Glold,
		Jewel
	}
	
	public money ChooseMoney;

	public BuyCommodity buyCommodity;

	public BuyLevelup buyLevelup;
	private UILabel priceText;
	// Use this for initialization
	void Start ()
	{
		priceText = GetComponent<UILabel> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
				if (ChooseMoney == money.Glold) {
						if (Choose == Species.Commodity) {
				priceText.text=buyCommodity.GetDeduction().ToString();
						} else if (Choose == Species.pay) {
				
						}
				} else if (ChooseMoney == money.Jewel) {
			if (Choose == Species.Commodity) {
				priceText.text=buyCommodity.GetDeduction().ToString();
			} else if (Choose == Species.Levelup) {
				if(buyLevelup.GetisLevelCap()){
					priceText.text=" ";
				}else{
					priceText.text=buyLevelup.GetDeductionJewel().ToString();
				}
				
			} else if (Choose == Species.pay) {
				
			}
				}
	}
}
