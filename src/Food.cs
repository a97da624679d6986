/*
 * Shifts a food item once, at start, onto the curve of the track segment two levels up. That
 * segment's Bending component supplies amplitude, period and start z, and a mode that picks a
 * sideways offset, a vertical offset scaled by 0.618, or both; any other mode leaves the item
 * unmoved.
 */
using UnityEngine;

public class Food : MonoBehaviour
{
	private const float GOLDEN_RATIO = 0.618f;

	private GameObject channel;

	private Bending bending;

	private float peak;

	private float cycle;

	private float starezero;

	private void Awake()
	{
		this.channel = base.transform.parent.parent.gameObject;
	}

	private void Start()
	{
		this.bending = this.channel.GetComponent<Bending>();
		this.peak = this.bending.GetPeak();
		this.cycle = this.bending.GetCycle();
		this.starezero = this.bending.GetStarzero();
		switch (this.bending.GetMyRandom())
		{
		case 0:
			// The offset is peak·cos(2π(z−starezero)/cycle)−peak: zero where z equals starezero
			// and −2·peak half a cycle later.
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
