/*
 * Runs a three-second countdown on a UITexture while OnOff is true, swapping the texture as each
 * second passes. It measures with real time, so it keeps running while the time scale is zero. On
 * reaching zero it calls RoleSports.GetNoSuspend once and re-enables the suspend button, and at
 * minus one it stops and shows the final texture.
 */
using UnityEngine;

public class ReverseTiame : MonoBehaviour {
	/// <summary>
	/// 多少秒后掩示倒计时窗口
	/// </summary>
	private float remaining;

	/// <summary>
	/// 开启
	/// </summary>
	public bool OnOff;

	bool isover;


	/// <summary>
	/// Needs at least five textures: indices 3 down to 0 show the count, and index 4 is shown after
	/// it ends.
	/// </summary>
	public Texture[] daojishi;

	private string shownTexture;

	private Material mat;


	private Shader sha;

	public GameObject collisonbody;

	public GameObject SuspendButto;

	private float lastTime;

	// Use this for initialization
	void Start () {
		remaining = 3.0f;
		OnOff = false;
		shownTexture = " ";
		lastTime = 0;
	}
	/// <summary>
	/// 设置复活标记
	/// </summary>
	public void SetTiam(){
		lastTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (OnOff) {
			// A value of zero marks a fresh start, so the first frame takes the current time and
			// its elapsed delta is zero.
			if (lastTime == 0)
				lastTime = Time.realtimeSinceStartup;
			remaining -= (Time.realtimeSinceStartup - lastTime);
			lastTime=Time.realtimeSinceStartup;

			if (remaining > 2) {
				// Comparing by name assigns each texture only once per range, not every frame. For
				// example, 1.2 seconds after the start remaining is 1.8, which selects
				// daojishi[2].
				if(shownTexture!=daojishi[3].name){
					GetComponent<UITexture>().mainTexture=daojishi[3];
					print("换3");
					shownTexture=daojishi[3].name;
				}

			}if ((remaining > 1)&&(remaining <= 2)) {
				if(shownTexture!=daojishi[2].name){
					GetComponent<UITexture>().mainTexture=daojishi[2];
					shownTexture=daojishi[2].name;
					print("换2");
				}
			}if ((remaining >0)&&(remaining <= 1)) {
				if(shownTexture!=daojishi[1].name){
					GetComponent<UITexture>().mainTexture=daojishi[1];
					shownTexture=daojishi[1].name;
					print("换1");
				}
			}if ((remaining >-1)&&(remaining <= 0)) {
				if(shownTexture!=daojishi[0].name){
					GetComponent<UITexture>().mainTexture=daojishi[0];
					shownTexture=daojishi[0].name;
					print("换0");
					if(!isover){
						collisonbody.GetComponent<RoleSports>().GetNoSuspend();
						isover = true;
					}
					print("+++++++++++++++++++++++++++++");
					SuspendButto.SetActive(true);
					SuspendButto.GetComponent<UIImageButton>().isEnabled = true;
					print("+++++++++++++++++++++++++++++");
				}
			}if (remaining <=-1) {
				OnOff=false;
				lastTime=0;
				GetComponent<UITexture>().mainTexture=daojishi[4];
				isover = false;
			}
		} else {
			if(remaining!=3.0f)
			{
				remaining=3.0f;
				shownTexture=" ";
			}
		}
	}

}
