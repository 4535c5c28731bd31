using UnityEngine;

/// <summary>
/// The HUD's wheel, turned by one finger sliding sideways and held within the maximum angle.
/// Released, it turns back to the centre.
/// </summary>
public class SteeringWheel : MonoBehaviour {
    public float maximumSteeringAngle = 200;
    // Degrees a second on the way back to the centre.
    public float wheelReleasedSpeed = 350;

    float mAngle;
    float mStartAngle;
    float mStartX;
    bool mHeld;

    void Update() {
        if (Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began) {
                mHeld = true;
                mStartX = touch.position.x;
                mStartAngle = mAngle;
            }
            else if (touch.phase == TouchPhase.Moved && mHeld) {
                // One pixel sideways turns the wheel one degree.
                mAngle = Mathf.Clamp(mStartAngle + touch.position.x - mStartX, -maximumSteeringAngle, maximumSteeringAngle);
            }
            else if (touch.phase == TouchPhase.Ended) {
                mHeld = false;
            }
        }
        if (!mHeld) {
            mAngle = Mathf.MoveTowards(mAngle, 0, wheelReleasedSpeed * Time.deltaTime);
        }
        transform.rotation = Quaternion.Euler(0, 0, -mAngle);
    }

    /// <summary>
    /// The angle over the maximum, from -1 (full left) to 1 (full right).
    /// </summary>
    public float GetClampedValue() {
        return mAngle / maximumSteeringAngle;
    }
}
