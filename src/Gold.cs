/*
 * Keeps a coin on the curved track by working out its offset from the parent's position and the
 * Bending values of the segment two levels up. Start places it once. Update repeats the same math
 * each frame with freshly read curve values, so changes to the segment carry through. The coin
 * spins about its up axis while that segment's z is below 200.
 */
using UnityEngine;

public class Gold : MonoBehaviour
{
	private const int SCOPE = 200;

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
		// Resetting to the parent first makes the later += an offset from the parent, so the y
		// term's own z equals the parent's z.
		base.transform.position = base.transform.parent.position;
		switch (this.bending.GetMyRandom())
		{
		case 0:
			base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
			break;
		case 1:
			base.transform.position += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, 0f, 0f);
			break;
		case 2:
			base.transform.position += new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
			break;
		}
	}

	private void Update()
	{
		// Spins at 120 degrees per second, only while the grandparent segment lies below z 200.
		if (base.transform.parent.parent.position.z < 200f)
		{
			base.transform.Rotate(Vector3.up * Time.deltaTime * 120f);
		}
		base.transform.position = base.transform.parent.position;
		// Curve values are read again each frame rather than cached from Start, so the offset
		// follows any change in the segment; a cycle of zero would make the sine argument
		// infinite.
		this.peak = this.bending.GetPeak();
		this.cycle = this.bending.GetCycle();
		this.starezero = this.bending.GetStarzero();
		switch (this.bending.GetMyRandom())
		{
		case 0:
			base.transform.position = base.transform.parent.position + new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
			break;
		case 1:
			base.transform.position = base.transform.parent.position + new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak, 0f, 0f);
			break;
		case 2:
			base.transform.position = base.transform.parent.position + new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * (base.transform.parent.position.z - this.starezero) / this.cycle + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
			break;
		}
	}
}
