/*
 * Handles a shop button click. For gold or jewel prices it checks the stored balance, deducts
 * Deduction and adds SetNumber to the PlayerPrefs count named after the chosen item, and it opens
 * the chest scene when a bag is bought. For real-money items it shows the zheDang overlay and
 * passes this object to the NetWork object's receiveMessage. Price labels read the cost through
 * GetDeduction.
 */
using UnityEngine;

public class BuyCommodity : MonoBehaviour
{
/// <summary>
/// The value names are also the PlayerPrefs keys for the owned counts.
/// </summary>
public enum commodity
	{
	ShangPinA,
	ShangPinB,
	FullBlood,
	BagB,
	BagJ
	}
	public commodity Choose;

	public int SetNumber;//点下购买按钮设置增加值

	public enum money
	{
		Glold,
		Jewel,
		RMB,
	}

	public money ChooseMoney;

	public int Deduction;//抵扣金额
	public string payCode;
	GameObject netWork;

	public GameObject zheDang;

	void Start ()
	{
		// Looked up once by name; the RMB path relies on it being found.
		netWork=GameObject.Find("NetWork");

	}

	void OnClick()
	{
		if(ChooseMoney==money.Glold)
		{
			int basisGlod=PlayerPrefs.GetInt("Playerglod");
			if(basisGlod>=Deduction)
			{
				PlayerPrefs.SetInt("Playerglod",basisGlod-Deduction);
				// The grandparent must carry a Buy_faled component. Success and fail feedback
				// through it is sent only from the gold path.
				transform.parent.parent.GetComponent<Buy_faled>().PalySucceed ();
				if(Choose==commodity.ShangPinA)
				{
					int basis=PlayerPrefs.GetInt("ShangPinA");
					PlayerPrefs.SetInt("ShangPinA",basis+SetNumber);
				}
				if(Choose==commodity.ShangPinB)
				{
					int basis=PlayerPrefs.GetInt("ShangPinB");
					PlayerPrefs.SetInt("ShangPinB",basis+SetNumber);
				}
				if(Choose==commodity.FullBlood)
				{
					int basis=PlayerPrefs.GetInt("FullBlood");
					PlayerPrefs.SetInt("FullBlood",basis+SetNumber);
				}
				if(Choose==commodity.BagJ)
				{
					int basis=PlayerPrefs.GetInt("BagJ");
					PlayerPrefs.SetInt("BagJ",basis+SetNumber);
					// OpenChest is loaded additively over the shop so the new bag is opened at
					// once; that scene reads the BagB and BagJ counts.
					Application.LoadLevelAdditive("OpenChest");

				}
				if(Choose==commodity.BagB)
				{
					int basis=PlayerPrefs.GetInt("BagB");
					PlayerPrefs.SetInt("BagB",basis+SetNumber);
					Application.LoadLevelAdditive("OpenChest");
				}
			}
			else
			{
				Application.LoadLevelAdditive("LackManeyGlod");
				transform.parent.parent.GetComponent<Buy_faled>().PalyFail ();
				//购买失败
			}

		}
		if(ChooseMoney==money.Jewel)
		{
			int basisJewel=PlayerPrefs.GetInt("Jewel");
			if(basisJewel>=Deduction)
			{
				PlayerPrefs.SetInt("Jewel",basisJewel-Deduction);
				if(Choose==commodity.ShangPinA)
				{
					int basis=PlayerPrefs.GetInt("ShangPinA");
					PlayerPrefs.SetInt("ShangPinA",basis+SetNumber);
					// Jewel purchases also load the Win scene additively; for bags this happens
					// after OpenChest.
					Application.LoadLevelAdditive("Win");
				}
				if(Choose==commodity.ShangPinB)
				{
					int basis=PlayerPrefs.GetInt("ShangPinB");
					PlayerPrefs.SetInt("ShangPinB",basis+SetNumber);

					Application.LoadLevelAdditive("Win");
				}
				if(Choose==commodity.BagJ)
				{
					int basis=PlayerPrefs.GetInt("BagJ");
					PlayerPrefs.SetInt("BagJ",basis+SetNumber);

					Application.LoadLevelAdditive("OpenChest");
					Application.LoadLevelAdditive("Win");
				}
				if(Choose==commodity.BagB)
				{
					int basis=PlayerPrefs.GetInt("BagB");
					PlayerPrefs.SetInt("BagB",basis+SetNumber);
					Application.LoadLevelAdditive("OpenChest");
					Application.LoadLevelAdditive("Win");
				}
			}
			else
			{
				Application.LoadLevelAdditive("LackManeyJewe");
				//购买失败
			}
		}
		if(ChooseMoney==money.RMB)
		{
			// The overlay is shown before the message is sent, and this class never hides it
			// again.
			zheDang.SetActive(true);
			netWork.SendMessage ("receiveMessage",gameObject);//通过消息框获得返回值
		}
	}

	public int GetDeduction()
	{
		return Deduction;
	}
}
