/*
 * Cycles the current signal through Signal_Obj. Every Signal_ElapsedTime seconds (10 by default)
 * the index moves to the next signal and wraps to 0 after the last. Each frame the current signal
 * shows its second object and sets isActiveColor[0]. Every other signal shows its first object and
 * sets isActiveColor[1]. SignalSwitch reads isActiveColor[0] to choose between a plus point and a
 * minus point.
 */
using UnityEngine;

public class SignalController : MonoBehaviour {

    public SignalSwitch[] Signal_Obj;

    float time = 0f;

    public int Current_SignalNumber;

    public float Signal_ElapsedTime = 10;

    // Use this for initialization
    void Start () {

        Current_SignalNumber = 0;
        time = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

        time += Time.deltaTime;

        // Time past the threshold is dropped, so each step lasts at least Signal_ElapsedTime.
        if(time >= Signal_ElapsedTime){

            time = 0;
            Current_SignalNumber++;
            // With three signals, the index runs 0, 1, 2 and then back to 0.
            if(Current_SignalNumber == Signal_Obj.Length){
                Current_SignalNumber = 0;
            }
        }

        for(int x = 0;x < Signal_Obj.Length;x++ ){

            // The visible object and the flag use opposite indices: object 1 is shown while flag 0
            // is true.
            if(x == Current_SignalNumber){
                Signal_Obj[x].mObject_Color[0].gameObject.SetActive(false);
                Signal_Obj[x].mObject_Color[1].gameObject.SetActive(true);
                Signal_Obj[x].isActiveColor[0] = true;
                Signal_Obj[x].isActiveColor[1] = false;
            }
            else{
                Signal_Obj[x].mObject_Color[0].gameObject.SetActive(true);
                Signal_Obj[x].mObject_Color[1].gameObject.SetActive(false);
                Signal_Obj[x].isActiveColor[0] = false;
                Signal_Obj[x].isActiveColor[1] = true;
            }
        }

	
	}
}
