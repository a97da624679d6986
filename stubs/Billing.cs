// Stand-in for the carrier billing SDK bridge that lives on the "NetWork" object. No payment is
// ever made: it answers unpaid (the cancel answer) unless a test's own call sets a paid answer.
using UnityEngine;

public class Billing : MonoBehaviour
{
	public static string paySuccsee = "paySuccess";
	public static string payCancel = "payCancel";

	bool answerPaid;

	/// <summary>For tests only: makes the next answers paid.</summary>
	public void AnswerPaidForTest()
	{
		answerPaid = true;
	}

	/// <summary>Sends the answer to method on the object named objectName.</summary>
	public void payBilling(string payCode, string objectName, string method)
	{
		print("billing: pay " + payCode);
		GameObject.Find(objectName).SendMessage(method, answerPaid ? paySuccsee : payCancel);
	}

	public void sdkMoreGame()
	{
		print("billing: the SDK would show more games");
	}

	public void exitSdk()
	{
		print("billing: the SDK would ask to exit the game");
	}
}
