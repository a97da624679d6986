/*
 * Once at start, shows 2^(failures−1) on this label, using the protagonist's failure count; 3
 * failures show 4, and 0 failures show 0.5.
 */
using UnityEngine;

public class DeductJewel : MonoBehaviour
{
	private GameObject collisionBody;

	private int failures;

	private UILabel deductLabel;

	private void Start()
	{
		this.collisionBody = GameObject.FindWithTag("protagonist");
		this.deductLabel = base.GetComponent<UILabel>();
		this.failures = this.collisionBody.GetComponent<RoleSports>().GetfirstNfailures();
		this.deductLabel.text = Mathf.Pow(2f, this.failures - 1).ToString();
	}

	private void Update()
	{
	}
}
