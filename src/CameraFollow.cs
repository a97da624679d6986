/*
 * Makes the camera follow the character with smoothed rotation and position, a sideways offset
 * that trails lane changes, and an optional short shake. FixedUpdate reads the move direction from
 * the parent's RoleSports and moves camerVelocityDir toward the parent's x, only lowering it while
 * moving left and only raising it while moving right, with coefficient setting how far it trails.
 * LateUpdate turns the camera toward the character's angles plus anglePosition and SmoothDamps to
 * RoleSee.GetPozitionX plus that offset, plus distanceVector.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private float camerVelocityDir;             //摄像机跟随的最终方向，有的时候实际上看着会偏一点
    public GameObject character;                         //人物
    public Vector3 anglePosition;               //摄像机的角度
    public Vector3 distanceVector;              //摄像机距离，这个距离分人物的脚
    Vector3 refext;                  //中间值
    Vector3 lastPos;                     // 上个位置
    float smoothcamerafollow = 0.1f;     //摄像机平滑度
    float targetRotationY;                          //初始值
    float targetRotationX;                       //初始值
    float currentRotationY;
    float currentRotationX;
    float smoothAngle = 0.3f;                   //旋转的流畅值
    float doudongpeak = 0.03f;

    Vector3 targetPosition;
    float doudongtaim;
    float lastTime;
    public float coefficient;                    // 相机偏移量

    // Use this for initialization
    void Start()
    {
        // Clamped to [0, 1] so the thresholds coefficient * 1.5 stay within one lane width of 1.5.
        if (coefficient < 0)
        {
            coefficient = 0;
        }
        if (coefficient > 1)
        {
            coefficient = 1;
        }

    }
    // Update is called once per frame
    void FixedUpdate()
    {
        if (character.transform.parent.GetComponent<RoleSports>().Gettotheleft())
        {
            float roleX = character.transform.parent.position.x;
            // Example moving left with coefficient 0.5 and roleX -1: -1 <= -0.75, so the offset
            // becomes -1 + 0.75 = -0.25 if it was higher.
            if (roleX <= 0 && roleX >= -1.5f && roleX <= -coefficient * 1.5f && camerVelocityDir > roleX + coefficient * 1.5f)
            {
                camerVelocityDir = roleX + coefficient * 1.5f;
            }
            if (roleX >= -0.001f && roleX <= 1.5f && roleX <= (1 - coefficient) * 1.5f && camerVelocityDir > roleX)
            {
                camerVelocityDir = roleX;
            }
        }
        if (character.transform.parent.GetComponent<RoleSports>().Gettotheright())
        {
            float roleX = character.transform.parent.position.x;
            if (roleX <= 0.001f && roleX >= -1.5f && roleX >= -(1 - coefficient) * 1.5f && camerVelocityDir < roleX)
            {
                camerVelocityDir = roleX;
            }
            if (roleX >= 0 && roleX <= 1.5f && roleX >= coefficient * 1.5f && camerVelocityDir < roleX - coefficient * 1.5f)
            {
                camerVelocityDir = roleX - coefficient * 1.5f;
            }
        }
    }
    public void Setdoudong()
    {
        // Starts a shake lasting about 0.3 seconds.
        doudongtaim = 0.3f;
    }
    private void LateUpdate()
    {
        //        用Mathf.LerpAngle进行角度插值得出过渡的动作
        targetRotationY = character.transform.eulerAngles.y + anglePosition.y;
        targetRotationX = character.transform.eulerAngles.x + anglePosition.x;

        currentRotationY = transform.eulerAngles.y;
        currentRotationX = transform.eulerAngles.x;

        // Each frame the camera turns smoothAngle of the way, so it settles on the target angle.
        currentRotationY = Mathf.LerpAngle(currentRotationY, targetRotationY, smoothAngle);
        currentRotationX = Mathf.LerpAngle(currentRotationX, targetRotationX, smoothAngle);
        transform.rotation = Quaternion.Euler(currentRotationX, currentRotationY, 0);


        //        摄像机位置也用Vector3.SmoothDamp方法进行插值运算
        targetPosition = new Vector3(character.GetComponent<RoleSee>().GetPozitionX() + camerVelocityDir, character.transform.position.y, character.transform.position.z);
        if (doudongtaim > 0)
        {
            // Counts down by the time since the previous LateUpdate, which lastTime records at the
            // end of this method.
            doudongtaim -= Time.time - lastTime;
            // A random point within radius doudongpeak; only its x is applied.
            Vector2 shake = Random.insideUnitCircle * doudongpeak;
            transform.position = new Vector3(transform.position.x + shake.x, transform.position.y, transform.position.z);

        }
        // The shake is added before SmoothDamp, so it is partly smoothed away on the same frame.
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition + distanceVector, ref refext, smoothcamerafollow);

        lastTime = Time.time;
    }
}
