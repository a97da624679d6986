using UnityEngine;

/// <summary>
/// The role strip: one child holds the role cards (MoveMous, SocialStatus). Aligning slides the
/// cards so the chosen role is centred and sets up its unlock button and choose button.
/// </summary>
public class MyGrild : MonoBehaviour
{
	public float cellWidth = 200f;			//卡片间距
	public UnblockButton unblockButton;		//解锁按钮
	public UIButton chooesButton;			//选择按钮

	private int id;							//居中的角色

	private void Start()
	{
		MyAlignment(PlayerPrefs.GetInt("Role") - 1);
	}

	/// <summary>
	/// Centres the card of role n + 1.
	/// </summary>
	public void MyAlignment(int n)
	{
		Transform cards = GetComponentInChildren<MoveMous>().transform.parent;
		cards.localPosition = new Vector3(-n * cellWidth, cards.localPosition.y, cards.localPosition.z);
		id = n + 1;
		SocialStatus status = cards.GetChild(id).GetComponent<SocialStatus>();
		string key = status.chooes.ToString();
		// A role saved as 0 is locked: show its price and forbid choosing it.
		if (PlayerPrefs.GetInt(key) == 0)
		{
			unblockButton.gameObject.SetActive(true);
			unblockButton.Setlabel(status.Social_Status, key);
			chooesButton.isEnabled = false;
		}
		else
		{
			unblockButton.gameObject.SetActive(false);
			chooesButton.isEnabled = true;
		}
	}

	public int GetID()
	{
		return id;
	}
}
