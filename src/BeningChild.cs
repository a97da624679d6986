using UnityEngine;

/// <summary>
/// A child of a track piece; keeps its offset from the piece so Road can put it back on reuse.
/// </summary>
public class BeningChild : MonoBehaviour
{
	private Vector3 coordinates;		//相对赛道的坐标

	private void Awake()
	{
		coordinates = transform.position - transform.parent.position;
	}

	public Vector3 GetCoordinates()
	{
		return coordinates;
	}
}
