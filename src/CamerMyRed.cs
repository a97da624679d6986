using UnityEngine;

public class CamerMyRed : MonoBehaviour
{
    /// <summary>
    /// Becomes true after the first frame this camera renders and never goes back.
    /// </summary>
    bool isRendered;                                         // 检查是否当前渲染过了
    private void Awake()
    {
        isRendered = false;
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
        if (!isRendered)       // 只执行一次
        {
            isRendered = true;
        }
    }
    public bool GetIsReder()
    {
        return isRendered;
    }
}
