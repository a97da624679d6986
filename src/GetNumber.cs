using UnityEngine;

/// <summary>
/// Fills a UILabel with one score chosen by Chooes; the total case also saves a new best and starts
/// the record effect.
/// </summary>
public class GetNumber : MonoBehaviour
{
	public enum  numberclass
	{
		gunaghuan=0,//翻滚个数
		jinbi=1,//金币个数
		pifeng=2,//飞行能力
		shuangbei=3,//双倍金币
		jinlibao=4,//金礼包
		yinlibao=5,//银礼包
		shutiao=6,//薯条
		hanbao=7,//汉堡
		pisa=8,//披萨
		jiben=9,//基本分数
		zongfen=10,//总分数
		lishizuigaofen=11,//历史最高分
	}
	public numberclass Chooes;
	GameObject Colisionbody;
	RoleSports rolesport;
	UILabel label;
	GameObject NewRecordobj;
	public UISprite spt;
	public Title_HuaFen titlehuafen;

	void Awake ()
	{
		label = GetComponent<UILabel> ();
		Colisionbody = GameObject.FindWithTag ("protagonist");
		rolesport = Colisionbody.GetComponent<RoleSports> ();
		if (Chooes == numberclass.zongfen) {
			spt.gameObject.SetActive(false);
			int zongfen = 0;
			// Sum of the ten per-item scores; each case in Start shows one of these same getters
			// on its own.
			zongfen = rolesport.GetsuctionGoldScore () + rolesport.GetGlodScore () + rolesport.GetFlyscore () + rolesport.GettwoScore () + rolesport.GetBagJScore () + rolesport.GetBagBScore () + rolesport.GetfrenchfriesScore () + rolesport.GethamburgScore () + rolesport.GetpizzaScore () + rolesport.Getscore ();
			label.text = zongfen.ToString ();
			// A missing "History" key reads as 0, so the first run with any positive total counts
			// as a new record.
			if (zongfen > PlayerPrefs.GetInt ("History")) {
				int newBand = -1;
				int oldBand = -1;
				// newBand and oldBand end as the highest title index each score strictly exceeds, or -1
				// if it exceeds none; this relies on titleClassify being in ascending order.
				for(int i=0;i<titlehuafen.titleClassify.Length;i++)
				{
					if(zongfen>titlehuafen.titleClassify[i])
					{
						newBand=i;
					}
					if(PlayerPrefs.GetInt ("History")>titlehuafen.titleClassify[i])
					{
						oldBand=i;
					}
				}
				NewRecordobj = GameObject.FindWithTag ("NewRecord");
				// The title only changes when the new total crosses into a higher band than the
				// old best reached.
				if(newBand!=oldBand)
				{
					NewRecordobj.GetComponent<NewRecord>().SetIsTitle();
					// Sprite names count down from 20, so a higher band index gives a lower
					// number: newBand 3 gives "Title17".
					spt.spriteName="Title"+(20-newBand).ToString();
				}
				// Written after the band comparison, which must still read the old best.
				PlayerPrefs.SetInt ("History", zongfen);
				NewRecordobj.GetComponent<NewRecord>().setanim2();
				

			}

		}


	}

	// Use this for initialization
	void Start ()
	{
		// Each case reads the score as it stands when Start runs; the labels do not refresh later.
		if (Chooes == numberclass.gunaghuan) {
			label.text = rolesport.GetsuctionGoldScore ().ToString ();
		} else if (Chooes == numberclass.jinbi) {
			label.text = rolesport.GetGlodScore ().ToString ();
		} else if (Chooes == numberclass.pifeng) {
			label.text = rolesport.GetFlyscore ().ToString ();
		} else if (Chooes == numberclass.shuangbei) {
			label.text = rolesport.GettwoScore ().ToString ();
		} else if (Chooes == numberclass.jinlibao) {
			label.text = rolesport.GetBagJScore ().ToString ();
		} else if (Chooes == numberclass.yinlibao) {
			label.text = rolesport.GetBagBScore ().ToString ();
		} else if (Chooes == numberclass.shutiao) {
			label.text = rolesport.GetfrenchfriesScore ().ToString ();
		} else if (Chooes == numberclass.hanbao) {
			label.text = rolesport.GethamburgScore ().ToString ();
		} else if (Chooes == numberclass.pisa) {
			label.text = rolesport.GetpizzaScore ().ToString ();
		} else if (Chooes == numberclass.jiben) {
			label.text = rolesport.Getscore ().ToString ();
		} else if (Chooes == numberclass.lishizuigaofen) {
			label.text = PlayerPrefs.GetInt ("History").ToString ();
		}


	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
