using UnityEngine;

/// <summary>
/// Pooled power-up that returns to its holder and hides itself.
/// </summary>
public class BufferMagnetic : MonoBehaviour
{
    public GameObject fatherobj;
    public GameObject[] childobj;

    public void MyReset()         //  重置自己
    {
        // Parent is restored first so the later position reset uses the holder's position.
        transform.parent = fatherobj.transform;
        for (int i = 0; i < childobj.Length; i++)
        {
            childobj[i].transform.position = transform.position; ;
        }     // 将节点里的每个对象的位置归位。
        transform.position = transform.parent.position;

        gameObject.SetActive(false);
    }
    // Use this for initialization
    void Awake()
    { }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
