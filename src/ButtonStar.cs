/*
 * Each button's func value picks either a scene to load additively or a gameplay action, and most
 * choices then destroy the root of the current UI hierarchy. A click is handled only when two
 * conditions are met. First, a warm-up in OnRenderObject must have finished. Second, a shared
 * on/off flag on the parent's ButtonStarFarther must be on; each accepted click clears it, so
 * other buttons under that parent ignore clicks until it is turned back on. The pay, Title and
 * MoreGame choices keep the UI alive and turn the flag back on.
 */
using UnityEngine;

public class ButtonStar : MonoBehaviour {
public bool isEnabled = true;
	//ボタンの中身を出す
	//タスク、セット、ショップ、
	public enum assignbutton{Task,set_s,SHOP,MyMaterial,R_eturn,MyGoOn,ShopGoReturn,ReturnSetScene,Clothes,Levelup,pay,Title,MoreGame,SuspendGoOn,}
	private bool clickable;
	private int renderCount;
	public assignbutton func;
	private bool isOnClick;
	public GameObject netWork;


	void Awake(){
		// Keeps every instance locked at start so that only OnRenderObject can unlock it.
		if (clickable) {
			clickable=false;
		}
	}
	void Start(){
		renderCount=0;
	}

	void OnRenderObject(){
		// Clicks stay disabled until the "ButtonStarBool" pref is 1 and this object has rendered
		// twice; renderCount counts those passes.
		if(!clickable &&  PlayerPrefs.GetInt("ButtonStarBool")==1){
			renderCount++;
			if(renderCount>1){
				clickable=true;
				renderCount=0;
			}
		}
	}



	void OnClick () {
		//ボタン操作を統括しているGameObjectのボタン操作のスクリプトにアクセスし、ボタン操作が行われているかを判定する
		isOnClick=transform.parent.gameObject.GetComponent<ButtonStarFarther>().GetSetOnOff;
		// Both the parent's shared flag and this button's own warm-up must be true before anything
		// runs.
		if (isOnClick && clickable) {
			isOnClick = false;
			// Clearing the shared flag before acting blocks repeated or sibling clicks while the
			// chosen scene loads.
			transform.parent.gameObject.GetComponent<ButtonStarFarther> ().GetSetOnOff = false;
			if (isEnabled) {
				if (func == assignbutton.Levelup) {
					Application.LoadLevelAdditive ("Levelup");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.ReturnSetScene) {
					Application.LoadLevelAdditive ("SetScene");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.MyMaterial) {
					Application.LoadLevelAdditive ("MyProfile");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.Clothes) {
					Application.LoadLevelAdditive ("Clothes");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.Task) {
					Application.LoadLevelAdditive ("DailyQuest");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.SHOP) {
					Application.LoadLevelAdditive ("Mall");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.ShopGoReturn) {
					Application.LoadLevelAdditive ("Shop");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.set_s) {
					Application.LoadLevelAdditive ("SetScene");
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.R_eturn) {

					//Time.timeScaleが0の時はPause画面が開かれていると判断する
					if (Time.timeScale == 0) {
												//始
						//Suspendタグのオブジェクトがない場合はSuspendのシーンを呼び出し、ある場合はシーン1を呼び出してTimeScaleを1に戻す
						if (GameObject.FindWithTag("Suspend")==null) {
							Application.LoadLevelAdditive ("Suspend");
							Destroy (transform.root.gameObject);
						}else{
						Application.LoadLevel(1);
		                Time.timeScale=1;
                      //終
                      }

					} else {
						// A nonzero time scale means no pause screen is open, so this button leads
						// to the Shop scene.
						Application.LoadLevelAdditive ("Shop");
						Destroy (transform.root.gameObject);
					}
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.MyGoOn) {
					// Expects an object tagged protagonist that carries RoleSports.
					GameObject protagonist = GameObject.FindWithTag ("protagonist");
					protagonist.GetComponent<RoleSports> ().MyGoOn ();
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.SuspendGoOn) {
					RoleSports role = GameObject.FindWithTag ("protagonist").GetComponent<RoleSports> ();
					// Resumes play through the protagonist's ReverseT object and IsPause flag
					// instead of loading a scene.
					role.ReverseT.GetComponent<ReverseTiame> ().OnOff = true;
					role.IsPause = false;
					Destroy (transform.root.gameObject);
				} else if (func == assignbutton.pay) {
					Application.LoadLevelAdditive ("Pay");
					// The current UI stays, so both flags are restored to allow later clicks.
					isOnClick = true;
					transform.parent.gameObject.GetComponent<ButtonStarFarther>().GetSetOnOff = true;
				} else if (func == assignbutton.Title) {
					Application.LoadLevelAdditive ("Title");
					isOnClick = true;
					transform.parent.gameObject.GetComponent<ButtonStarFarther>().GetSetOnOff = true;
				}else if(func==assignbutton.MoreGame){
					// The NetWork object is looked up by name only on the first MoreGame click,
					// then reused.
					if(netWork==null)
						netWork=GameObject.Find("NetWork");
					isOnClick = true;
					transform.parent.gameObject.GetComponent<ButtonStarFarther>().GetSetOnOff = true;
					netWork.GetComponent<Billing>().sdkMoreGame();

				}
			}
		}
	}

}
