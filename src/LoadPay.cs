using UnityEngine;

/// <summary>
/// Button handler; NGUI sends OnClick to this object.
/// </summary>
public class LoadPay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		// Loads the shop scene on top of the current one without unloading it.
		Application.LoadLevelAdditive("Pay");
	}
}
