/*
 * Picks at most one power-up per spawner by a weighted random draw and places a pooled copy of it
 * at this object's position. Start turns the BuufProbability weights into consecutive integer
 * ranges stored in BuufScope, and GetObj draws a number from 1 to Divisor and takes the index
 * whose range holds it. LateUpdate calls MyActivation once, when the spawner's x falls below 200.
 * MyActivation first sends tagged power-ups at the same z back to their holders through
 * BufferMagnetic.MyReset, then borrows the next child from the chosen BufferNumber. SetAnew clears
 * the running total and the fired flag so the spawner can fire again.
 */
using UnityEngine;

public class BufferChoose : MonoBehaviour
{
    GameObject[] BuufNumbers;                                      //  道具数组

    public int[] BuufProbability;                                  //  每个道具出现的概率

    /// <summary>
    /// Each entry holds the half-open range (x, y] of draws that select the power-up at the same
    /// index, or (-1, -1) when its weight is zero.
    /// </summary>
    Vector2[] BuufScope;                                           //  概率

    GameObject temporaryobj;                                         //  临时存放

    /// <summary>
    /// Running sum of the weights, used as the lower bound of the next range; Start does not reset
    /// it, so SetAnew zeroes it first.
    /// </summary>
    int temporary;                                                // 已经计算过的

    private int number = -1;                                       //刚才产生的道具号

    private bool isads = true;                                     //判断是否产生道具，防止连环产生

    public int Divisor;                                            //有定根时，调整数系（最好是10的倍数，大扩可大些也好种效果更的）
    void Awake()
    {
        temporary = 0;
        // FindGameObjectsWithTag only returns active objects, so power-ups inactive at Awake are
        // never candidates.
        BuufNumbers = GameObject.FindGameObjectsWithTag("Buuf");       //  获得道具组
    }

    public void SetAnew()
    {
        temporary = 0;
        isads = true;
        // The total must be zeroed before Start rebuilds the ranges, or the new ranges would start
        // at the previous sum.
        Start();
    }

    void Start()
    {
        isads = true;
        number = -1;
        BuufScope = new Vector2[BuufProbability.Length];

        for (int i = 0; i < BuufProbability.Length; i++)
        {
            if (BuufProbability[i] > 0)
            {
                // Example: weights {30, 0, 20} give ranges (0,30], (-1,-1] and (30,50].
                BuufScope[i].x = temporary;
                BuufScope[i].y = BuufProbability[i] + temporary;

                temporary += BuufProbability[i];
            }
            else if (BuufProbability[i] == 0)
            {
                BuufScope[i].x = -1;
                BuufScope[i].y = -1;
            }
            else
            {
                print(" 这里有错误， BufferChoose.cs");
            }
        }
        // With Divisor 0 or less the draw stays -1, which falls in no range, so nothing is picked.
        int draw = -1;

        if (Divisor >0)
            draw = Random.Range(1, Divisor + 1);
        for (int i = 0; i < BuufProbability.Length; i++)
        {
            if (BuufScope[i].x < draw && BuufScope[i].y >= draw)
            {
                number = i;
                break;
            }
        }
    }

    private void LateUpdate()
    {

        // Fires once per activation: isads is cleared right after, and only Start or SetAnew sets
        // it again.
        if (transform.position.x < 200 && isads)
        {
            MyActivation();                   //  产生道具
            isads = false;
        }
    }

    //        产生道具
    void MyActivation()
    {
        // Only children of the parent whose z equals this spawner's z exactly are reset; each must
        // carry a BufferMagnetic.
        foreach (Transform item in transform.parent)
        {
            if (item.tag == "suctionGold" || item.tag == "hudie" || item.tag == "BagB" || item.tag == "BagJ" || item.tag == "TowScore")          // 黄金磁铁 精磁  保铁 保金
            {
                if (item.transform.position.z == transform.position.z)
                {
                    item.GetComponent<BufferMagnetic>().MyReset();
                }
            }
        }
        temporaryobj = GetObj();       // 获得子马
        if (temporaryobj != null)      // 不是null的话就代表它可以用
        {
            // GetLend hands out the pooled children in turn, so repeated spawns of one type use
            // different objects.
            GameObject lent = temporaryobj.GetComponent<BufferNumber>().GetLend();        //  马上被借用的道具
            lent.transform.parent = transform.parent;                         // 修改父类
            // The borrowed power-up appears exactly where the spawner stands.
            lent.transform.position = transform.position;                     //  出生位置
            lent.transform.parent = transform.parent;       //  回到原先拥有的父类
            lent.SetActive(true);                                 //  激活
        }
    }

    GameObject GetObj()
    {
        GameObject temporaryobj = null;
        int draw = -1;

        if (Divisor > 0)
        {
            // Random.Range with ints excludes the upper bound, so the draw runs from 1 to Divisor.
            draw = Random.Range(1, Divisor+1);
        }
        
        // If no range matches, number stays -1 and no power-up is picked.
        number = -1;
        // A draw above the weight total matches no range: with weights summing to 50 and Divisor
        // 100, draws 51 to 100 give no power-up.
        for (int i = 0; i < BuufProbability.Length; i++)
        {
            if(BuufScope[i].x < draw  && BuufScope[i].y >= draw)
            {               
                number = i;
                break;
            }                 
        }
        // The index maps to a fixed object name: 0 BufferBagB, 1 BufferBagJ, 2 BufferMagnet, 3
        // BufferFly, 4 BufferTowScore; any other index, or a name not found among BuufNumbers,
        // returns null.
        switch (number)
        {
            case 0:
                foreach(GameObject gm in BuufNumbers)
                {
                    if (gm.name == "BufferBagB")
                    {
                        temporaryobj = gm;
                        break;
                    }
                }
                break;
            case 1:
                foreach (GameObject gm in BuufNumbers)
                {
                    if (gm.name == "BufferBagJ")
                    {
                        temporaryobj = gm;
                        break;
                    }
                }
                break;
            case 2:
                foreach (GameObject gm in BuufNumbers)
                {
                    if (gm.name == "BufferMagnet")
                    {
                        temporaryobj = gm;
                        break;
                    }
                }
                break;
            case 3:
                foreach (GameObject gm in BuufNumbers)
                {
                    if (gm.name == "BufferFly")
                    {
                        temporaryobj = gm;
                        break;

                    }
                }
                break;
            case 4:
                foreach (GameObject gm in BuufNumbers)
                {
                    if (gm.name == "BufferTowScore")
                    {
                        temporaryobj = gm;
                        break;
                    }
                }
                break;
            default:
                temporaryobj = null;
                break;
        }
        return temporaryobj;
    }
}
