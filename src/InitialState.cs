/*
 * In LoadShop mode, Awake adds this run's gold and both bag counts from the protagonist's
 * RoleSports to the saved PlayerPrefs totals. It then either loads the OpenChest scene or flags
 * NewRecord.mymain to run in Start. A click reloads scene 1 and sets the time scale back to
 * normal, first setting Noshop when in NoLoadShop mode.
 */
using UnityEngine;

public class InitialState : MonoBehaviour
{
	public enum Choose
	{
		LoadShop,
		NoLoadShop
	}

	public InitialState.Choose load;

	private RoleSports rolesports;

	private int glodnumber;

	private int bagbai;

	private int bagj;

	private GameObject Colisionbody;

	public GameObject NewRecordobj;

	private bool showRecord;

	private void Awake()
	{
		if (this.load == InitialState.Choose.LoadShop)
		{
			this.Colisionbody = GameObject.FindWithTag("protagonist");
			this.rolesports = this.Colisionbody.GetComponent<RoleSports>();
			this.glodnumber = this.rolesports.GetGold();
			this.bagbai = this.rolesports.GetBagBNumber();
			this.bagj = this.rolesports.GetBagJNumber();
			// Each Awake in this mode adds the run's counts to the stored totals once more.
			PlayerPrefs.SetInt("Playerglod", PlayerPrefs.GetInt("Playerglod", 0) + this.glodnumber);
			PlayerPrefs.SetInt("BagB", PlayerPrefs.GetInt("BagB", 0) + this.bagbai);
			PlayerPrefs.SetInt("BagJ", PlayerPrefs.GetInt("BagJ", 0) + this.bagj);
			if (this.bagbai > 0 || this.bagj > 0)
			{
				Application.LoadLevelAdditive("OpenChest");
			}
			else
			{
				this.showRecord = true;
			}
		}
	}

	private void Start()
	{
		if (this.showRecord)
		{
			this.NewRecordobj.GetComponent<NewRecord>().mymain();
		}
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if (this.load == InitialState.Choose.LoadShop)
		{
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}
		if (this.load == InitialState.Choose.NoLoadShop)
		{
			PlayerPrefs.SetInt("Noshop", 1);
			Application.LoadLevel(1);
			Time.timeScale = 1f;
		}
	}
}
