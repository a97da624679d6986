/*
 * Places this object on the road curve when it starts and again each time it becomes visible. It
 * snaps to its parent's position, reads peak, cycle and the start offset from the Bending on its
 * grandparent, and shifts x and/or y by a cosine wave, with the y part scaled by GOLDEN_RATIO.
 */
using UnityEngine;


public class FlyBuffer : MonoBehaviour
{
    GameObject channel;
    Bending bending;
    float peak;
    float cycle;
    float starezero;
    // 黄金比
    const float GOLDEN_RATIO = 0.618f; 

    private void Awake()
    {}

    // Use this for initialization
    void Start()
    {
        transform.position = transform.parent.position;       // 位置跟着父亲同步
        channel = transform.parent.parent.gameObject;
        bending = channel.GetComponent<Bending>();

        peak = bending.GetPeak();
        cycle = bending.GetCycle();

        starezero = bending.GetStarzero();
        switch (bending.GetMyRandom())
        {
            case 0:
                // sin(θ + π/2) is cos θ, so the x offset runs from -2 * peak to 0 and is zero at z
                // = starezero, where the cosine is 1.
                transform.position = transform.position + new Vector3(peak * Mathf.Sin(2 * Mathf.PI * (transform.position.z - starezero) / cycle + Mathf.PI / 2) - peak, GOLDEN_RATIO * peak * Mathf.Sin(2 * Mathf.PI * (transform.position.z - starezero) / cycle + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);
                //起伏为正弦函数   0.618为黄金比
                break;
            case 1:
                transform.position = transform.position + new Vector3(peak * Mathf.Sin(2 * Mathf.PI * (transform.position.z - starezero) / cycle + Mathf.PI / 2) - peak, 0, 0);
                break;
            case 2:
                transform.position = transform.position + new Vector3(0, GOLDEN_RATIO * peak * Mathf.Sin(2 * Mathf.PI * (transform.position.z - starezero) / cycle + Mathf.PI / 2) - peak * GOLDEN_RATIO, 0);
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnBecameVisible()
    {
        // Start snaps back to the parent first, so running it again on each visibility does not
        // stack offsets.
        Awake();
        Start();
    }
}
