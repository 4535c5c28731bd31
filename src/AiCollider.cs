using UnityEngine;

/// <summary>
/// Trigger in front of a traffic vehicle: Break stays true while the player's bus is inside it.
/// </summary>
public class AiCollider : MonoBehaviour {
    public bool Break;

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag == "Player") {
            Break = true;
        }
    }

    void OnTriggerStay(Collider col) {
        if (col.gameObject.tag == "Player") {
            Break = true;
        }
    }

    void OnTriggerExit(Collider col) {
        if (col.gameObject.tag == "Player") {
            Break = false;
        }
    }
}
