/*
 * Draws a random reward when a chest is opened and drives the chest's open and close animation.
 * OpenChestBag first picks a category (gold, jewels or full blood) by weight from synopsis. It
 * then picks a tier inside that category's Vector3 array by the tier's z weight, rolls an amount
 * between the tier's x and y, adds it to the matching PlayerPrefs total, shows that category's
 * image and flags the open animation. Update turns the open and close flags into one-frame
 * Animator bool pulses, and closing through Setoffanimator also hides every reward image.
 */
using UnityEngine;

public class BagStatistic : MonoBehaviour
{

	/// <summary>
	/// Per-category weights indexed 0 gold, 1 jewels, 2 full blood; entries of zero or less are
	/// skipped and take no share of the roll.
	/// </summary>
	public int[] synopsis;//存放概率值
	public int Divisor;//最大概率值
	/// <summary>
	/// Each tier keeps its minimum amount in x, its exclusive maximum in y and its selection weight
	/// in z; jewelmainmax and fullBloods use the same layout.
	/// </summary>
	public Vector3[] goldmainmax;
	public Vector3[] jewelmainmax;
	public Vector3[] fullBloods;

	Animator animatorMy;
	bool openanimator;
	bool offanimator;
	public GameObject[] images;

	// Use this for initialization
	void Start ()
	{
		for(int i=0;i<images.Length;i++)
		{
			images[i].SetActive(false);
		}
		openanimator = false;
		offanimator = false;
		animatorMy = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (animatorMy) {

			// A request holds the bool true for one frame and the next frame's else branch clears
			// it, so each request gives exactly one pulse.
			if (openanimator) {
				animatorMy.SetBool ("RT", true);
				openanimator = false;
			} else {
				if (animatorMy.GetBool ("RT")) {
					animatorMy.SetBool ("RT", false);
				}
			}
			if (offanimator) {
				animatorMy.SetBool ("TR", true);
				offanimator = false;
			} else {
				if (animatorMy.GetBool ("TR")) {
					animatorMy.SetBool ("TR", false);
				}
			}



		}
	}

	public bool Setopenanimator {
		set {
			openanimator = value;
		
		}
		
	}
	public bool Setoffanimator {
				set {
					for(int i=0;i<images.Length;i++)
					{if(images[i].activeSelf){images[i].SetActive(false);}}
						offanimator = value;
						
				}
		}

	public bool GetIsOffanimator()
	{
		// True once layer 0 is in the state named "Turn on" and more than 80% of the way through
		// it.
		AnimatorStateInfo OpenAnimator =animatorMy.GetCurrentAnimatorStateInfo(0);
		if(OpenAnimator.IsName("Turn on")&&OpenAnimator.normalizedTime>0.8f)
			{
				return true;
			}
		return false;
	}

	public string OpenChestBag()
	{

		string Number;
		int amount = 0;
		if (Divisor < 1) {
			Number = "最大值Divisor输入有雾++礼包";
		} else {
			Number="宝箱的数值错误，请检查";
			// Integer Random.Range excludes its upper bound, so roll lies in 1..Divisor-1.
			// Example: synopsis {50,30,20}, Divisor 100, roll 60: index 0 covers 1..50 and misses,
			// index 1 covers 51..80 and hits, so jewels are chosen.
			int roll = Random.Range (1, Divisor);
			int zonghe = 0;
			for(int i=0;i<synopsis.Length;i++)
			{

				if(synopsis[i]>0)
				{
					if(roll>zonghe&&roll<=synopsis[i]+zonghe)
					{

						switch	(i)
						{
						case 0:
							//显示对应的图像
							int goldmainnumber=0;
							for(int y=0;y<goldmainmax.Length;y++)
							{
								goldmainnumber+=(int)goldmainmax[y].z;
							}
							// The same scheme is used inside the category: with z weights 3 and 1,
							// goldRoll is 1..4, where 1..3 picks the first tier and 4 picks the
							// second.
							int goldRoll=Random.Range(1,goldmainnumber+1);
							goldmainnumber=0;
							for(int y=0;y<goldmainmax.Length;y++)
							{
								if(goldRoll>goldmainnumber&goldRoll<=goldmainnumber+(int)goldmainmax[y].z)
								{
									// The upper bound is excluded here too, so a tier with x 10
									// and y 20 gives 10..19.
									amount=Random.Range((int)goldmainmax[y].x,(int)goldmainmax[y].y);
									PlayerPrefs.SetInt("Playerglod",PlayerPrefs.GetInt("Playerglod")+amount);
									// Number keeps its error text unless a tier is hit, and the
									// return value is shown as the reward label as it stands.
									Number=amount.ToString();
									openanimator=true;
									images[0].SetActive(true);
									break;
								}
								goldmainnumber+=(int)goldmainmax[y].z;
							}
							break;
						case 1:
							int jewelmainnumber=0;
							for(int y=0;y<jewelmainmax.Length;y++)
							{
								jewelmainnumber+=(int)jewelmainmax[y].z;
							}
							int jewelRoll=Random.Range(1,jewelmainnumber+1);
							jewelmainnumber=0;
							for(int y=0;y<jewelmainmax.Length;y++)
							{
								if(jewelRoll>jewelmainnumber&jewelRoll<=jewelmainnumber+(int)jewelmainmax[y].z)
								{
									amount=Random.Range((int)jewelmainmax[y].x,(int)jewelmainmax[y].y);
									PlayerPrefs.SetInt("Jewel",PlayerPrefs.GetInt("Jewel")+amount);
									Number=amount.ToString();
									openanimator=true;
									images[1].SetActive(true);
									break;
								}
								jewelmainnumber+=(int)jewelmainmax[y].z;
							}
							break;
						case 2:
							int fullbloodmainnumber=0;
							for(int y=0;y<fullBloods.Length;y++)
							{
								fullbloodmainnumber+=(int)fullBloods[y].z;
							}
							int fullBloodRoll=Random.Range(1,fullbloodmainnumber+1);
							fullbloodmainnumber=0;
							for(int y=0;y<fullBloods.Length;y++)
							{
								if(fullBloodRoll>fullbloodmainnumber&fullBloodRoll<=fullbloodmainnumber+(int)fullBloods[y].z)
								{
									amount=Random.Range((int)fullBloods[y].x,(int)fullBloods[y].y);
									PlayerPrefs.SetInt("FullBlood",PlayerPrefs.GetInt("FullBlood")+amount);
									Number=amount.ToString();
									openanimator=true;
									images[2].SetActive(true);
									break;
								}
								fullbloodmainnumber+=(int)fullBloods[y].z;
							}
							break;

						// Reached for any positive weight at an index beyond 2.
						default:
							print("这里出错了");
							break;

						}

					}
					zonghe+=synopsis[i];
				}
			}


		}

		return Number;
	}

}
