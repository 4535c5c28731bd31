/*
 * Reports whether an object tagged "Player" is inside this trigger. OnTriggerStay sets isCollision
 * on each physics step while the object stays, and OnTriggerExit clears it. StopController polls
 * the flag.
 */
using UnityEngine;

public class StopCollision : MonoBehaviour {

    public bool isCollision;


	// Use this for initialization
	void Start () {
        isCollision = false;
	
	}

    public void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "Player") {
            isCollision = true;
        }
    }

    public void OnTriggerExit(Collider col) {

        if (col.gameObject.tag =="Player") {
            isCollision = false;
        }
    }
	
}
