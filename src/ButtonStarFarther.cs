/*
 * Holds an on/off flag, true after Start, that other code reads and writes through GetSetOnOff.
 */
using UnityEngine;

public class ButtonStarFarther : MonoBehaviour
{
    bool OnOff;

    private void Start()
    {
        OnOff = true;
    }
    public bool GetSetOnOff
    {
        get {
            return OnOff; 
        }        
        set { OnOff = value; }
    }
    void Update()
    {

    }
}
