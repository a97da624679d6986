/*
 * Holds a status number and a role choice set in the inspector; it has no behaviour.
 */
using UnityEngine;

public class SocialStatus : MonoBehaviour
{
	public enum RolechooseMy
	{
		RoleOldMan,
		RoleGirl,
		RoleMan
	}

	public int Social_Status;

	public SocialStatus.RolechooseMy chooes;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
