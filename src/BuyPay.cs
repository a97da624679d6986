using UnityEngine;

/// <summary>
/// Real-money item; NetWork reads number, RMB and payCode from this object.
/// </summary>
public class BuyPay : MonoBehaviour
{
	public int number;
	public float RMB;

	bool iswin;
	public enum money
	{
		Glold,
		Jewel
	}
	public money chooes;
	public string payCode;
	GameObject netWork;
	AndroidJavaObject activity ;


	string aaa="aaa";


	// Use this for initialization
	void Start ()
	{
		iswin=false;
		netWork=GameObject.Find ("NetWork");

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public float GetRMB()
	{
		return RMB;
	}

	void OnClick()
	{

			netWork.SendMessage ("receiveMessage",gameObject);
		//点击购买按钮的时候调用购买函数
	}
}
