using UnityEngine;

/// <summary>
/// Shows the gold of the run just finished, read once.
/// </summary>
public class InitialStateGlold : MonoBehaviour
{
	GameObject ColisionBody;
	UILabel glod;
	int glodnumber;
	// Use this for initialization
	void Start ()
	{

		glod = GetComponent<UILabel> ();
		ColisionBody = GameObject.FindWithTag ("protagonist");
		glodnumber = ColisionBody.GetComponent<RoleSports> ().GetGold ();
		glod.text = glodnumber.ToString ();
	}

		


	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
