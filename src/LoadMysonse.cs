/*
 * Loads the Scenario scene additively in the background, then destroys the loader's whole
 * hierarchy. ButtonStarBool is 0 from Awake until that destroy and 1 afterwards.
 */
using UnityEngine;
using System.Collections;

public class LoadMysonse : MonoBehaviour
{
	AsyncOperation Scenario;
	bool startLoad;
	void Awake ()
	{
		PlayerPrefs.SetInt ("ButtonStarBool", 0);
		startLoad = true;
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(startLoad)
		{
			// Cleared first so that the coroutine starts only once.
			startLoad=false;
			StartCoroutine(LoadScenario());
		}
	}
	IEnumerator LoadScenario()
	{
		//暂时对场景加载进行缓存
		AsyncOperation async = Application.LoadLevelAdditiveAsync("Scenario");
		yield return async;
		yield return new WaitForSeconds(1);
		Destroy (transform.root.gameObject);
	}
	void OnDestroy()
	{
		PlayerPrefs.SetInt ("ButtonStarBool", 1);
	}
}
