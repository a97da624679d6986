using UnityEngine;

/// <summary>
/// One track piece: its curve (peak, cycle, mode) and difficulty. The world moves, not the runner:
/// a piece in play (x 0) comes toward -z at the runner's speed, and a piece Road has just put back
/// into play joins the end of the track.
/// </summary>
public class Bending : MonoBehaviour
{
	public float peak;					//弯道的幅度
	public float cycle;					//赛道的长度
	public int difficulty;				//难度（与RoleSports.MinMax比较）

	private int myRandom;				//弯道模式 0：xy 1：x 2：y 3：直道
	private bool onOff;					//角色是否在此赛道上
	private GameObject roleFather;		//角色

	private void Awake()
	{
		myRandom = Random.Range(0, 4);
	}

	private void Update()
	{
		if (transform.position.x == 0f)
			transform.position += new Vector3(0f, 0f, -GetRoleFather().GetComponent<RoleSports>().GetStillnessSpeed() * Time.deltaTime);
	}

	private void LateUpdate()
	{
		// Road puts a recycled replacement at (300, 0, 1000); it joins right after the farthest
		// piece in play and re-arms its power-up spawners.
		if (transform.position != new Vector3(300f, 0f, 1000f))
			return;
		float end = -3f;
		foreach (GameObject go in transform.parent.GetComponent<Road>().GetRoadObj())
		{
			if (go != gameObject && go.transform.position.x == 0f)
				end = Mathf.Max(end, go.transform.position.z + go.GetComponent<Bending>().GetCycle());
		}
		transform.position = new Vector3(0f, 0f, end);
		foreach (BufferChoose buffer in GetComponentsInChildren<BufferChoose>())
			buffer.SetAnew();
	}

	public float GetPeak()
	{
		return peak;
	}

	public float GetCycle()
	{
		return cycle;
	}

	public int GetDifficulty()
	{
		return difficulty;
	}

	public int GetMyRandom()
	{
		return myRandom;
	}

	/// <summary>
	/// The z where the piece starts now, so the bend moves with it.
	/// </summary>
	public float GetStarzero()
	{
		return transform.position.z;
	}

	public GameObject GetRoleFather()
	{
		if (roleFather == null)
			roleFather = GameObject.FindWithTag("protagonist");
		return roleFather;
	}

	public bool SetOnOff
	{
		set
		{
			onOff = value;
		}
	}
}
