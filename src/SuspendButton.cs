/*
 * Pause button that hides itself on startup. When clicked while the player's RoleSports is not
 * paused, it additively loads the "Suspend" scene, switches off the ReverseTiame timer's OnOff
 * flag and calls SetPaused. In every case it then calls SetTiam, disables its UIImageButton and
 * hides itself.
 */
using UnityEngine;

public class SuspendButton : MonoBehaviour {

    //玩家碰撞对象
    public GameObject collisionBody;

    //游戏计时器
    public GameObject  ReverseT;

	// Use this for initialization
	void Awake () {

        gameObject.SetActive(false);
	}

    // Update is called once per frame
    void Update()
    {
    }


    void OnClick()
    {
         // An already paused player skips the scene load and timer switch, but still reaches the
         // SetTiam call and the hide steps below.
         if (collisionBody.GetComponent<RoleSports>().IsPause == true)
         { 
         }
         else 
        {
            Application.LoadLevelAdditive("Suspend");
            collisionBody.GetComponent<RoleSports>().IsPause = false;
            if (ReverseT.GetComponent<ReverseTiame>().OnOff == true)
            {
                ReverseT.GetComponent<ReverseTiame>().OnOff = false;
            }

            collisionBody.GetComponent<RoleSports>().SetPaused();

        }

         // This call runs on both branches.
         ReverseT.GetComponent<ReverseTiame>().SetTiam();
         GetComponent<UIImageButton>().isEnabled = false;
         gameObject.SetActive(false);
    }
}
