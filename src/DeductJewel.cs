using UnityEngine;

public class DeductJewel : MonoBehaviour
{
	private GameObject collisionBody;

	private int hhh;

	private UILabel deductLabel;

	private void Start()
	{
		this.collisionBody = GameObject.FindWithTag("protagonist");
		this.deductLabel = base.GetComponent<UILabel>();
		this.hhh = this.collisionBody.GetComponent<RoleSports>().GetfirstNfailures();
		// Shown revival price is 2^(n-1): first failure 1, third 4. Must match
		// ImmediatelyResurrection.
		this.deductLabel.text = Mathf.Pow(2f, (float)(this.hhh - 1)).ToString();
	}

	private void Update()
	{
	}
}
