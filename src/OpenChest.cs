/*
 * Runs the chest-opening screen. Each frame it shows the gold bag while BagJ is positive,
 * otherwise the silver bag while BagB is positive. Clicks alternate between opening a bag
 * (decrement its count, roll the reward through BagStatistic and show it) and closing it. Once
 * both counts are 0 while it waits for an open click, it starts the NewRecord effect if one exists
 * and destroys its whole hierarchy.
 */
using UnityEngine;

public class OpenChest : MonoBehaviour
{
	public GameObject Bagb;
	public GameObject Bagj;
	bool isBagb;
	bool isBagj;
	public UILabel label;
	public UILabel clickScreen;

	GameObject NewRecordobj;

	bool isClick;
	public AudioClip unlock;//解锁声音
	AudioSource palymusic;
	// Use this for initialization
	void Start ()
	{
		palymusic = gameObject.AddComponent<AudioSource> ();
		palymusic.Stop ();
		palymusic.clip = unlock;//播放解锁音乐
		palymusic.Stop ();
		NewRecordobj = GameObject.FindWithTag ("NewRecord");
		isBagb = false;
		isBagj = false;
		isClick = true;
		label.text=" ";
				clickScreen.text="点击屏幕继续";
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("BagB") > 0) {
			isBagb=true;
		}else{
			isBagb=false;
		}
		if (PlayerPrefs.GetInt ("BagJ") > 0) {
			isBagj=true;
		}else{
			isBagj=false;
		}

		if (isBagj) {
						if (!Bagj.activeSelf) {
								Bagj.SetActive (true);
						}
						if (Bagb.activeSelf) {
								Bagb.SetActive (false);
						}

				} else if (isBagb && isClick) {
			if (Bagj.activeSelf) {
				Bagj.SetActive (false);
			}
			if (!Bagb.activeSelf) {
				Bagb.SetActive (true);
			}
	}
		// isClick keeps the screen alive while the result of the last bag is still shown.
		if (PlayerPrefs.GetInt ("BagB") == 0 && PlayerPrefs.GetInt ("BagJ") == 0&&isClick) {
			if(NewRecordobj)
			{NewRecordobj.GetComponent<NewRecord> ().mymain();}
			Destroy (transform.root.gameObject);
		} 
	
	}
	void OnClick()
	{
		if (isClick) {
			isClick=false;
			if(isBagj)
			{
				palymusic.Play ();
				PlayerPrefs.SetInt ("BagJ", PlayerPrefs.GetInt ("BagJ") - 1);
				label.text=Bagj.GetComponent<BagStatistic>().OpenChestBag();
				clickScreen.text=" ";
			}
			else if(isBagb)
			{
				palymusic.Play ();
				PlayerPrefs.SetInt ("BagB", PlayerPrefs.GetInt ("BagB") - 1);
				label.text=Bagb.GetComponent<BagStatistic>().OpenChestBag();
				clickScreen.text=string.Empty;
			}
		} else {
			// Checks the object rather than isBagj, so a gold bag whose count has just reached 0
			// still plays its close animation.
			if(Bagj.activeSelf)
			{
				Bagj.GetComponent<BagStatistic>().Setoffanimator=true;
			}
			else if(isBagb)
			{
				Bagb.GetComponent<BagStatistic>().Setoffanimator=true;
			}
			isClick=true;
		label.text=" ";
		clickScreen.text="点击屏幕继续";
		}
	}
}
