/*
 * Scores a player passing a signal. Constant.GreenCross alternates on each "Player" entry. On an
 * entry where it is false, the code scores and sets it: a plus point and one more "Traffic" if
 * isActiveColor[0] is set, a minus point otherwise. On the next entry the code clears GreenCross
 * and both point flags.
 */
using UnityEngine;

public class SignalSwitch : MonoBehaviour {

    public GameObject[] mObject_Color;
    public static bool isMeActive = false;

    public bool[] isActiveColor = new bool[2];

    // Use this for initialization
    void Start () {

        // Each switch's Start resets the shared GreenCross flag.
        Constant.GreenCross = false;
	
	}

    void OnTriggerEnter(Collider col){

        if(!Constant.GreenCross && col.gameObject.tag =="Player"){

            if(isActiveColor[0] && col.gameObject.tag =="Player"){
    
                PlayerPrefs.SetInt("Traffic" , PlayerPrefs.GetInt("Traffic") +1);
                Constant.GreenCross = true;
                Constant.GetPlusPoint = true;
            }

            else {

                Constant.GetMinusPoint = true;
                Constant.GreenCross = true;
            }
    
        }
        else if(col.gameObject.tag =="Player"){
            Constant.GetPlusPoint =
            Constant.GetMinusPoint = false;
            Constant.GreenCross = false;
        }

    }

}
