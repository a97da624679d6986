using UnityEngine;

/// <summary>
/// The shop panel's purchase sounds.
/// </summary>
public class Buy_faled : MonoBehaviour
{
	public AudioSource musicSucceed;		//购买成功
	public AudioSource musicFail;			//购买失败

	public void PalySucceed()
	{
		musicSucceed.Play();
	}

	public void PalyFail()
	{
		musicFail.Play();
	}
}
