using UnityEngine;

/// <summary>
/// The score bounds of the title bands, in ascending order.
/// </summary>
public class Title_HuaFen : MonoBehaviour
{
	public int[] titleClassify;			//称号的分数划分
}
