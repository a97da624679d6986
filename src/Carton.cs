using UnityEngine;

/// <summary>
/// Sets the "gaotiao" animator flag for a single frame after MySetAnimator is called.
/// </summary>
public class Carton : MonoBehaviour
{
    Animator animatorMy;
    bool dddd;
    // Use this for initialization
    void Start()
    {
        animatorMy = GetComponent<Animator>();
        dddd = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (animatorMy && dddd)
        {
            animatorMy.SetBool("gaotiao", true);
            dddd = false;
        }
        else if (animatorMy.GetBool("gaotiao"))
        {
            animatorMy.SetBool("gaotiao", false);
            dddd = false;
        }
    }
    public void MySetAnimator()
    {
        dddd = true;
    }
}
