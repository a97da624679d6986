/*
 * Bends a building's mesh once, in Awake, so it follows the curve of its parent track segment.
 * Curve values come from the parent's Bending component. Each vertex is shifted sideways,
 * vertically by 0.618 of peak, or both, according to the mode Bending reports. Left houses use
 * negated vertex z and a mirrored sideways offset. Right houses use vertex z as it is, and
 * Stationary houses stay unchanged.
 */
using UnityEngine;

public class House : MonoBehaviour
{
	public enum LeftRightHouse
	{
		Right,
		Left,
		Stationary
	}

	private const float GOLDEN_RATIO = 0.618f;

	public House.LeftRightHouse choose;

	private Mesh mesh;

	private Bending bending;

	private GameObject channel;

	/// <summary>
	/// Copy of the mesh vertices, edited in place and then written back.
	/// </summary>
	private Vector3[] verticesAppearance;

	private RoleSports rolesports;

	public float peak;

	private float cycle;

	private int myRandom;

	private float starezero;

	private void Awake()
	{
		this.channel = base.transform.parent.gameObject;
		this.bending = this.channel.GetComponent<Bending>();
		this.peak = this.bending.GetPeak();
		this.cycle = this.bending.GetCycle();
		this.starezero = this.bending.GetStarzero();
		this.myRandom = this.bending.GetMyRandom();
		// Reading MeshFilter.mesh gives this renderer its own mesh instance, so bending it leaves
		// the shared asset as it was.
		this.mesh = base.GetComponent<MeshFilter>().mesh;
		this.verticesAppearance = this.mesh.vertices;
		if (this.choose == House.LeftRightHouse.Left)
		{
			for (int i = 0; i < this.verticesAppearance.Length; i++)
			{
				switch (this.myRandom)
				{
				case 0:
				{
					// Vertex z is negated before the house's world z is added, and the sideways
					// term is sign-flipped. A vertex at local z 2 on a house at z 10 therefore
					// samples the curve at 8 − starezero.
					this.verticesAppearance[i] += new Vector3(-this.peak * Mathf.Sin(2f * Mathf.PI * ((-this.verticesAppearance[i].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) + this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * ((-this.verticesAppearance[i].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
					break;
				}
				case 1:
				{
					this.verticesAppearance[i] += new Vector3(-this.peak * Mathf.Sin(2f * Mathf.PI * ((-this.verticesAppearance[i].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) + this.peak, 0f, 0f);
					break;
				}
				case 2:
				{
					this.verticesAppearance[i] += new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * ((-this.verticesAppearance[i].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
					break;
				}
				}
			}
			// The vertices must be assigned back and the bounds recalculated, or the mesh keeps
			// its old shape and culling box.
			this.mesh.vertices = this.verticesAppearance;
			this.mesh.RecalculateBounds();
		}
		if (this.choose == House.LeftRightHouse.Right)
		{
			for (int j = 0; j < this.verticesAppearance.Length; j++)
			{
				switch (this.myRandom)
				{
				case 0:
				{
					this.verticesAppearance[j] += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * ((this.verticesAppearance[j].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * ((this.verticesAppearance[j].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
					break;
				}
				case 1:
				{
					this.verticesAppearance[j] += new Vector3(this.peak * Mathf.Sin(2f * Mathf.PI * ((this.verticesAppearance[j].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak, 0f, 0f);
					break;
				}
				case 2:
				{
					this.verticesAppearance[j] += new Vector3(0f, GOLDEN_RATIO * this.peak * Mathf.Sin(2f * Mathf.PI * ((this.verticesAppearance[j].z + base.transform.position.z - this.starezero) / this.cycle) + Mathf.PI / 2f) - this.peak * GOLDEN_RATIO, 0f);
					break;
				}
				}
			}
			this.mesh.vertices = this.verticesAppearance;
			this.mesh.RecalculateBounds();
		}
	}

	private void Update()
	{
	}
}
