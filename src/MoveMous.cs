using UnityEngine;

public class MoveMous : MonoBehaviour
{
	private MyGrild mygrid;

	private Vector4 offer;

	private float aaa;

	private int IDID;

	private int numberChind;

	private float cc = 10f;

	private void Start()
	{
		this.mygrid = base.transform.parent.parent.GetComponent<MyGrild>();
		this.numberChind = base.transform.parent.childCount;
		this.IDID = PlayerPrefs.GetInt("Role");
	}

	private void OnPress()
	{
		// totalDelta.x is the whole drag; drags within 10 units either way change nothing.
		if (UICamera.currentTouch.totalDelta.x < -this.cc)
		{
			this.IDID = PlayerPrefs.GetInt("Role");
			// A leftward swipe steps to the next role, a rightward one to the previous.
			this.IDID++;
			print("后" + this.IDID);
			this.IdJi();
		}
		else if (UICamera.currentTouch.totalDelta.x > this.cc)
		{
			this.IDID = PlayerPrefs.GetInt("Role");
			this.IDID--;
			this.IdJi();
		}
	}

	private void IdJi()
	{
		// Clamped to 0..childCount-1, so swiping past either end keeps the last valid role.
		if (this.IDID < 0)
		{
			this.IDID = 0;
		}
		if (this.IDID >= this.numberChind)
		{
			this.IDID = this.numberChind - 1;
		}
		PlayerPrefs.SetInt("Role", this.IDID);
		// Alignment is passed the id minus one, so role 0 is sent -1.
		this.mygrid.MyAlignment(this.IDID - 1);
	}

	private void Update()
	{
	}
}
