/*
 * Turns a MySetAnimator call into a short true on the Animator bool gaotiao: the next Update
 * raises it and the one after lowers it.
 */
using UnityEngine;

public class Carton : MonoBehaviour
{
    Animator animatorMy;
    bool pulse;
    // Use this for initialization
    void Start()
    {
        animatorMy = GetComponent<Animator>();
        pulse = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (animatorMy && pulse)
        {
            animatorMy.SetBool("gaotiao", true);
            pulse = false;
        }
        else if (animatorMy.GetBool("gaotiao"))
        {
            animatorMy.SetBool("gaotiao", false);
            pulse = false;
        }
    }
    public void MySetAnimator()
    {
        pulse = true;
    }
}
