/*
 * Plays the new-record effect. GetNumber marks it through setanim2, and through SetIsTitle when a
 * new title is earned. A later mymain call plays the sound, swaps the texture and starts a shrink
 * from scale 2 to 0.56. While the shrink is fast, the camera's orthographic size wobbles between
 * about 0.95 and 0.99. When it slows, the size returns to 1 and the title appears if it was
 * flagged.
 */
using UnityEngine;

public class NewRecord : MonoBehaviour
{
	public AudioClip musicRecord;//创造新记录声音
	AudioSource music_Record;

	Vector3 speed=Vector3.zero;
	float smoothTime=0.15f;
	Vector3 startScale;
	Vector3 targetScale;
	public Texture lunhuan;
	public GameObject title;
	bool istitle;
	bool anima;
	bool isanima2;//是否可以选择动画两
	Camera	doudong;
	bool suo;
	bool fuyuan;

	// Use this for initialization
	void Start ()
	{
		suo=true;
		startScale = new Vector3 (2f,2f, 1f);
		targetScale = new Vector3 (0.56f, 0.56f, 1f);
		transform.localScale = startScale;
		doudong=transform.parent.parent.parent.GetComponent<Camera>();

	}
	
	// Update is called once per frame
	void Update ()
	{

		if(anima&&transform.localScale!=targetScale)
		{
			
			transform.localScale=Vector3.SmoothDamp(transform.localScale,targetScale,ref speed,smoothTime);
			// fuyuan turns on once the squared speed exceeds 1 and off once it drops below 0.01,
			// bracketing the fast part of the damped shrink.
			if(!fuyuan&&speed.sqrMagnitude>1f)
			{
				fuyuan=true;
			}
			if(fuyuan&&speed.sqrMagnitude<0.01f)
			{
				fuyuan=false;
				if(istitle)
				{
					title.SetActive(true);
				}
				doudong.orthographicSize=1f;
			}

			if(fuyuan)
			{
				
				if(suo)
				{
					doudong.orthographicSize-=0.01f;
					if(doudong.orthographicSize<0.95f)
					{
						suo=false;
					}
				}
				else
				{
					doudong.orthographicSize+=0.009f;
					if(doudong.orthographicSize>0.99f)
					{
						suo=true;
					}
				}
			}

		}
		else
		{

		}
	}

	public void setanim2()
	{
		isanima2 = true;
	}

	public void SetIsTitle()
	{
		istitle=true;
	}
	
	public void mymain()
	{
		if(isanima2)
		{
			// Each call adds another AudioSource to this object.
			music_Record= gameObject.AddComponent<AudioSource>();//创造新纪录动画开始时，播放声音
			music_Record.Stop();
			music_Record.clip=musicRecord;
			music_Record.Play();
			GetComponent<UITexture>().mainTexture=lunhuan;

			anima = true;
		}
	}
}
