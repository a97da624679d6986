using UnityEngine;

public class CamerMyRed : MonoBehaviour
{
    /// <summary>
    /// Becomes true after the first frame this camera renders and never goes back.
    /// </summary>
    bool ddd;                                         // 检查是否当前渲染过了
    private void Awake()
    {
        ddd = false;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnPostRender()
    {
        if (!ddd)       // 只执行一次
        {
            ddd = true;
        }
    }
    public bool GetIsReder()
    {
        return ddd;
    }
}
