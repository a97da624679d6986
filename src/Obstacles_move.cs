/*
 * Moves an obstacle toward negative z once the camera comes within 20 units of it. When the camera
 * gets more than 6 units past it, the obstacle is shifted forward by its starting z. limitBool
 * lets that shift happen only after movement has begun.
 */
using UnityEngine;

public class Obstacles_move : MonoBehaviour
{
    const byte DISTANCE = 20;		//定义重置距离
    const int SPEED = 5;			//定义平移速度
    const byte MIN_DISTANCE = 0;	//这是一个几乎为0的值
    const byte SCOPE = 6;			//这是重置的范围，超过一定的方位，再重置
	public Transform cameraTransform;		//获取相机的transform
	private float position_Z = 40;			//存储障碍物初始的z轴位移
	/// <summary>
	/// Cleared when movement starts and set again on reset, so one pass of the camera triggers at
	/// most one shift.
	/// </summary>
	private bool limitBool = true;			//情况变量，作为bool值进行重置判断

    void Start()
    {
    	position_Z = transform.position.z;	//保存障碍物初始位置的z轴坐标
    }

    void Update()
    {	//条件：如果相机的z轴坐标大于物体的z轴坐标减去重置距离时
        if (cameraTransform.position.z > transform.position.z - DISTANCE)
        {	//障碍物持续移动
        	if (limitBool)	//如果limitBool为真时
        	{
        		limitBool = false;	//为真后改为假
        	}
        	transform.Translate(Vector3.forward * Time.deltaTime * -SPEED);	//沿z轴往后移动
        }

        //障碍物重置条件，如果相机的z轴坐标大于障碍物上前移动到一定位置
        if (cameraTransform.position.z > transform.position.z + SCOPE && !limitBool)
        {
        	limitBool = true;		//再改为真
        		//障碍物沿z轴平移回去
        	transform.Translate(new Vector3(0, 0, position_Z));
        }
     }
}
