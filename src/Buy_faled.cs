using UnityEngine;

/// <summary>
/// The shop panel's purchase sounds.
/// </summary>
public class Buy_faled : MonoBehaviour
{
	public AudioClip musicSucceed;		//购买成功
	public AudioClip musicFail;			//购买失败
	private AudioSource music_Succeed;
	private AudioSource music_Fail;

	private void Awake()
	{
		music_Succeed = CreateAudio(musicSucceed);
		music_Fail = CreateAudio(musicFail);
	}

	private AudioSource CreateAudio(AudioClip clip)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.Stop();
		source.clip = clip;
		source.playOnAwake = false;
		return source;
	}

	public void PalySucceed()
	{
		music_Succeed.Play();
	}

	public void PalyFail()
	{
		music_Fail.Play();
	}
}
