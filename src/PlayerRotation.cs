/*
 * Spins the object about its y axis. A one-finger swipe sets a burst of speed that then settles
 * back toward 3 degrees per second.
 */
using UnityEngine;

public class PlayerRotation : MonoBehaviour {

    private bool IsSwipe;
    private Touch touchScreen;
    private float startx;
    private float endx;
    private float disx;
    public float Speed = 3;

    // Update is called once per frame
    void Update() {
        if (Input.touchCount == 1) {
            touchScreen = Input.GetTouch(0);
            switch (touchScreen.phase) {
                case TouchPhase.Began:
                    startx = touchScreen.position.x;
                    break;
                case TouchPhase.Moved:
                    break;
                case TouchPhase.Ended:
                    endx = touchScreen.position.x;
                    disx = startx - endx;
                    // Half the swipe distance in pixels, positive for a leftward swipe. For
                    // example, a start of 500 and an end of 300 give 100.
                    Speed = disx / 2;
                    break;
            }
        }
        // Each frame moves Speed one step. Values of 3 or more drop by 1, negatives rise by 1, and
        // values from 0 up to 3 snap to 3, so at rest Speed alternates between 2 and 3.
        if (Speed >= 3)
            Speed--;
        else if (Speed < 0)
            Speed++;
        else
            Speed = 3;

        transform.Rotate(0, Speed * Time.deltaTime, 0);

    }
}
