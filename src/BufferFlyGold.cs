/*
 * Lays out the childs gold objects in a row along z at the height given by
 * RoleSports.GetflyHighly, switching lanes at random after runs of random length. Lanes are roadID
 * -1, 0 and 1 at x = 1.5 * roadID. MyRoadID moves to a neighbouring lane, and the coin placed at a
 * switch goes at x = ±0.75, halfway between lanes. PaveGold starts at z = distance, steps by
 * spacing and gives each GoldFly a rotation growing by angleSpacing. GetPositionX continues the
 * same lane sequence one call at a time.
 */
using UnityEngine;

public class BufferFlyGold : MonoBehaviour
{
    public GameObject[] childs;           // 子物体结合
    
    public GameObject collisionBody;         //角色身体碰撞体

    public float spacing;           //一圆距离

    public float angleSpacing;       // 组金的间距角度

    public float distance;         //离人的距离

    private float farGold;             //物体在z轴的距离

    public int min;                 // 最少数量

    public int max;                  //  最多数量

    int runLength;                      //  但钱的胡流程里有判断特殊定啊

    int roadID;                             //记录飞的道路

    int sequence;                          //记录所修的金币数

    float positiongX;                                    // 最后传回飞扬的金币的X轴的位置

    // Use this for initialization
    void Awake()
    {
        // Every child is hidden until PaveGold places and activates it.
        foreach (Transform item in transform)
        {
            item.gameObject.SetActive(false);
        }
    }


    void Start()
    {
        
    }

    public GameObject GetRoleFather()
    {
        return collisionBody;
    }
    void MyRoadID()                //切换道路ID
    {
        // From a side lane the move is always to the centre; from the centre, -1 or 1 is drawn by
        // retrying until the result is nonzero.
        switch (roadID)
        {
            case -1:
                roadID = 0;

                positiongX = -0.75f;
                break;
            case 0:
                do
                {
                    roadID = Random.Range(-1, 2);
                } while ( roadID == 0);
                if(roadID == -1)
                {
                    positiongX = -0.75f;
                }
                if(roadID == 1)
                {
                    positiongX = 0.75f;
                }
                break;
            case 1:
                roadID = 0;

                positiongX = 0.75f;
                break;
            default:
                print("此处有错误，请注意！！");
                break;
        }
    }
    public float GetPositionX()
    {
        // When the run is used up, the switch position is returned and a new run begins; otherwise
        // the current lane's x is returned.
        if(runLength == sequence)
        {
            MyRoadID();

            MyInitial();

            return positiongX;
            
        }
        else
        {
            sequence++;
            
            return 1.5f * roadID;
        }
    }
    void MyInitial()                // 重置序列数
    {
        // The int overload of Random.Range excludes max, so a run is min to max-1 coins long; min
        // equal to max gives min.
        runLength = Random.Range(min,max);
        sequence = 0;
    }

    public void PaveGold()              //  铺金币
    {
        float farHighly = collisionBody.GetComponent<RoleSports>().GetflyHighly();        //  铺金币的高度
        farGold = distance;
        float farAngle = 0f;

        // The first lane is drawn from -1, 0 or 1.
        roadID = Random.Range(-1, 2);

        MyInitial();
        foreach (GameObject childg in childs)
        {
            if (runLength == sequence)
            {
                MyRoadID();

                childg.transform.position = new Vector3(positiongX, farHighly, farGold);
                MyInitial();
            }
            else
            {
                childg.transform.position = new Vector3(1.5f * roadID, farHighly, farGold);
                sequence++;
            }

            childg.gameObject.SetActive(true);     // 激活
            // Example with angleSpacing 45: rotations 45, 90, ..., and the eighth coin's 360 wraps
            // to 0.
            farAngle += angleSpacing;
            farAngle = farAngle % 360;
            childg.gameObject.GetComponentInChildren<GoldFly>().SetRotate = farAngle;

            farGold += spacing;
        }
    }

    public float GetRound()
    {
        // Uses the number of child transforms, not the length of childs.
        float round = spacing * transform.childCount;
        return round;
    }

    public float GetSpacing()
    {
        return spacing;
    }
    public float GetAngleSpacing()
    {
        return angleSpacing;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
