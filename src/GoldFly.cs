/*
 * Places a coin on the curve of the nearest track segment behind it and spins it. Start scans
 * channelFather's children for segments at x and y zero, picks the one with the largest z not past
 * this coin, and caches its curve values. Update then applies the offset once, gated by
 * myisUpdate. Becoming visible, or a MagnetFly collider signal on the parent, reruns Start, which
 * arms the offset again.
 */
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

	private float starezero;

	public void Start()
	{
		this.myisUpdate = true;
		float nearest = Mathf.Infinity;
		foreach (Transform piece in this.channelFather.transform)
		{
			// For a coin at z 130 with segments at 0, 100 and 200, this picks 100, a gap of 30. If
			// no segment qualifies, channel keeps its previous value.
			if (piece.position.x == 0f && piece.position.y == 0f && piece.position.z <= base.transform.position.z && nearest > base.transform.position.z - piece.position.z)
			{
				nearest = base.transform.position.z - piece.position.z;
				this.channel = piece.gameObject;
			}
		}
		this.bending = this.channel.GetComponent<Bending>();
		this.peak = this.bending.GetPeak();
		this.cycle = this.bending.GetCycle();
	}

	private void Update()
	{
		base.transform.Rotate(Vector3.up * Time.deltaTime * 120f);
		if (base.transform.parent.GetComponent<MagnetFly>().GetColliderCitie())
		{
			this.Start();
		}
		// Only starezero is read here; peak and cycle come from the last Start.
		if (this.myisUpdate)
		{
			this.myisUpdate = false;
			base.transform.position = base.transform.parent.position;
			this.starezero = this.bending.GetStarzero();
			switch (this.bending.GetMyRandom())
			{
			case 0:
				base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
				break;
			case 1:
				base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, 0f, 0f);
				break;
			case 2:
				base.transform.position += new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
				break;
			}
		}
	}

	public float SetRotate
	{
		set
		{
			base.transform.rotation = Quaternion.identity;
			Vector3 angles = new Vector3(0f, value, 0f);
			base.transform.Rotate(angles);
		}
	}

	public float GetAngleY()
	{
		return base.transform.eulerAngles.y;
	}

	private void OnBecameVisible()
	{
		this.Start();
	}
}
