/*
 * In Awake, collects every direct child tagged Clothes into the clothes array and hides each one.
 * It also logs the object's name at Awake and at Start.
 */
using UnityEngine;

public class qw1 : MonoBehaviour
{
     public GameObject[] clothes;
    void Awake()
    {
        print("qw1" + gameObject.name + ";Awek");

        // A first pass counts the matches so the array can be sized exactly; the second pass fills
        // it in child order.
        int i = 0;
        //遍历统计衣服的数量
		foreach(Transform child in transform)
		{
			if (child.tag == "Clothes")
			{
				i++;
			}
        }

        // With no tagged children, clothes keeps whatever value it already held.
        if (i!=0)
        {
            clothes = new GameObject[i];
            i = 0;
            //遍历保存并隐藏衣服
		    foreach(Transform child in transform)
		    {
			    if (child.tag == "Clothes")
			    {
				    clothes[i] = child.gameObject;
                    i++;
                    child.gameObject.SetActive(false);
				}
            }
        }

    }
    void Start()
    {
        print("qw1" + gameObject.name + ";Start");
    }

    void Update()
    {
     
    }

    void  LateUpdate()
    {

	}
}
