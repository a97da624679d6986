/*
 * Starts a purchase for a clicked shop item and applies its reward when the billing result comes
 * back. receiveMessage copies the quantity and pay code from a BuyPay or BuyCommodity component on
 * the given object. It then asks the Billing component on this same object to charge, passing this
 * object's name and "payResult" as the reply target. payResult uses the saved fields to add the
 * quantity to a PlayerPrefs counter on success, then clears btnObj, so receiveMessage must run
 * before each reply.
 */
using UnityEngine;
using System.Collections;

public class PaybuttonFunction : MonoBehaviour {
	
	private int SetNumber;//推送设定的数量
	private string payCode;//计费代码
	private GameObject btnObj;//激活这个方法的对象
	private GameObject zheDang;
	public PaybuttonFunction(){	
	
	}public void receiveMessage(GameObject obj)
	{
		if (obj!=null)
		{
			btnObj = obj;
			//读取点击的商品的相应参数
			BuyPay buyPay = btnObj.GetComponent<BuyPay>();
			// BuyPay is checked first; an object that has it never reaches the BuyCommodity path,
			// so zheDang is not updated.
			if (buyPay != null)
			{
				SetNumber = buyPay.number;
				payCode = buyPay.payCode;
				gameObject.GetComponent<Billing>().payBilling(payCode,name,"payResult");
				return;
			}
			// Otherwise the object is expected to carry BuyCommodity; its cover object is kept so
			// payResult can hide it.
			SetNumber = btnObj.GetComponent<BuyCommodity>().SetNumber;
			payCode = btnObj.GetComponent<BuyCommodity>().payCode;
			zheDang=btnObj.GetComponent<BuyCommodity>().zheDang;
			gameObject.GetComponent<Billing>().payBilling(payCode,name,"payResult");
		}
	}	
	
	
	//调用计费接口
	IEnumerator waitBilling(){
		gameObject.GetComponent<Billing>().payBilling(payCode,name,"payResult");
		yield return null;
	}
	
	private string result="aaa";
	
	//处理计费返回的信息
	public void payResult(string payResult)
	{
		// A BuyPay item adds its number of jewels or gold; it has no cover.
		BuyPay buyPay = btnObj.GetComponent<BuyPay>();
		if (buyPay != null)
		{
			// Jewel selects the "Jewel" key; any other choice adds to "Playerglod".
			string key = buyPay.chooes == BuyPay.money.Jewel ? "Jewel" : "Playerglod";
			if (payResult == Billing.paySuccsee)
				PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + SetNumber);
			btnObj = null;
			return;
		}
		// The cover is hidden on every non-BuyPay reply, whether paid, cancelled or failed.
		zheDang.SetActive(false);
		if(btnObj.GetComponent<BuyCommodity>().Choose==BuyCommodity.commodity.FullBlood && payResult==Billing.paySuccsee)
		{
			int blood = PlayerPrefs.GetInt("FullBlood");
			// For example, a stored 3 with SetNumber 2 becomes 5.
			PlayerPrefs.SetInt("FullBlood",blood+SetNumber);
			 Application.LoadLevelAdditive("Win");
        }
		else if(btnObj.GetComponent<BuyCommodity>().Choose==BuyCommodity.commodity.BagJ && payResult==Billing.paySuccsee)
		{
			int bagJ = PlayerPrefs.GetInt("BagJ");
			PlayerPrefs.SetInt("BagJ",bagJ+SetNumber);
			Application.LoadLevelAdditive("OpenChest");
			Application.LoadLevelAdditive("Win");
		}
		else if(btnObj.GetComponent<BuyCommodity>().Choose==BuyCommodity.commodity.BagB && payResult==Billing.paySuccsee)
		{
			int bagB = PlayerPrefs.GetInt("BagB");
			PlayerPrefs.SetInt("BagB",bagB+SetNumber);
			Application.LoadLevelAdditive("OpenChest");
			Application.LoadLevelAdditive("Win");
		}
		else if(payResult==Billing.payCancel)
		{
			
		}
		// Clearing btnObj ties each reply to one receiveMessage call.
		btnObj = null;
	}
}
