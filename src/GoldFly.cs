using UnityEngine;

public class GoldFly : MonoBehaviour
{
	private const int SCOPE = 200;

	private const float GOLDEN_RATIO = 0.618f;

	public GameObject channelFather;

	public GameObject channel;

	private Bending bending;

	private float peak;

	private float cycle;

	private bool myisUpdate;

	private float Starezeross;

	public void Start()
	{
		this.myisUpdate = true;
		// Picks the nearest channel on the x/y axis origin that starts at or behind this coin's z.
		float num = Mathf.Infinity;
		foreach (Transform transform in this.channelFather.transform)
		{
			if (transform.transform.position.x == 0f && transform.transform.position.y == 0f && transform.transform.position.z <= base.transform.position.z && num > base.transform.position.z - transform.transform.position.z)
			{
				num = base.transform.position.z - transform.transform.position.z;
				this.channel = transform.gameObject;
			}
		}
		// If no channel qualifies, channel keeps its inspector value.
		this.bending = this.channel.GetComponent<Bending>();
		this.peak = this.bending.GetPeak();
		this.cycle = this.bending.GetCycle();
	}

	private void Update()
	{
		base.transform.Rotate(Vector3.up * Time.deltaTime * 120f);
		// Re-running Start rebinds the channel and schedules one reposition.
		if (base.transform.parent.GetComponent<MagnetFly>().GetColliderCitie())
		{
			this.Start();
		}
		// The bend offset is applied once per Start, not every frame.
		if (this.myisUpdate)
		{
			this.myisUpdate = false;
			base.transform.position = base.transform.parent.position;
			this.Starezeross = this.bending.GetStarzero();
			switch (this.bending.GetMyRandom())
			{
			case 0:
				base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.Starezeross) / this.cycle + Mathf.PI / 2f) - this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.Starezeross) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
				break;
			case 1:
				base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.Starezeross) / this.cycle + Mathf.PI / 2f) - this.peak, 0f, 0f);
				break;
			case 2:
				base.transform.position += new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.Starezeross) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
				break;
			}
		}
	}

	public float SetRotate
	{
		set
		{
			// Resets rotation first so the value is an absolute y angle, not an added one.
			base.transform.rotation = Quaternion.identity;
			Vector3 angles = new Vector3(0f, value, 0f);
			base.transform.Rotate(angles);
		}
	}

	public float GetAngleY()
	{
		return base.transform.eulerAngles.y;
	}

	/// <summary>
	/// Becoming visible re-picks the channel and repositions the coin.
	/// </summary>
	private void OnBecameVisible()
	{
		this.Start();
	}
}
