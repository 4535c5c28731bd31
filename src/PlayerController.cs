/*
 * Runs the bus HUD and the level's state. Start waits half a second, clears the static controls,
 * the door flags and the "Stop" and "Traffic" counters, finds the door sound, interstitial and
 * "BreakLight" objects by name, and reads the level's stop target and time limit from
 * "currentlevel". Update branches on Constant.isGameStart. While it is false, the code only shows
 * the door state and holds Accl at 0. While it is true, OnUpdate reads the wheel, shows the gear
 * and brake visuals, counts the timer down and plays the point animations raised by flags in
 * Constant. The UI handlers write the public static control fields, and OnClickOpenDoor turns a
 * door-open pause back into play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    /// <summary>
    /// Steering value from _steeringWheel.GetClampedValue, refreshed only on frames where the game
    /// is running.
    /// </summary>
    public static float angle;
    public static bool HandBreak;
    public static bool GearDown;
    public static bool SideIndicatorLeft;
    public static bool SideIndicatorRight;
    /// <summary>
    /// 1 while accelerating forward, -1 while accelerating with GearDown set, and 0 when released
    /// or while the game is not started.
    /// </summary>
    public static float Accl = 0;

    public SteeringWheel _steeringWheel;

    public UnityEngine.UI.Image mImg_GearDown;
    public UnityEngine.UI.Image mImg_GearUp;
    public UnityEngine.UI.Image mImg_BackSelec;

    public UnityEngine.UI.Button mImg_DoorClose;
    public UnityEngine.UI.Button mImg_DoorOpen;

    public GameObject mBreakLight;

    public Text TimeText;

    /// <summary>
    /// Seconds left, computed as Total_Time_Level minus timer.
    /// </summary>
    float final_timer;
    float timer;

    float minutes;
    float seconds;

    public AudioSource mBackAudio;

    public UnityEngine.UI.Image mPlusPoint;
    public UnityEngine.UI.Image mMinusPoint;

    /// <summary>
    /// Set by OnInIt. For a level outside 1 to 21 it stays 0, so final_timer is at or below 0 on
    /// the first running frame and the level ends at once.
    /// </summary>
    float Total_Time_Level;

    public Animator mPlusAnimator;
    public Animator mMinusAnimator;

    AudioSource mDoorSound;
    public AudioSource mHornSound;
    public AudioSource mOpenDoor;

    int counter;

    private InterstitalAD mInterstital;

    public Animator mPauseAnimator;
    public GameObject mPauseScreen;

    // Use this for initialization
    IEnumerator Start() {

        // Hidden before the delay, so the pause screen never shows during the first half second.
        mPauseScreen.gameObject.SetActive(false);
        
        // Update already runs during this wait, while the fields assigned below are still null.
        yield return new WaitForSeconds(0.5f);

        mDoorSound = GameObject.Find("doorSound").GetComponent<AudioSource>();

        mInterstital = GameObject.Find("Interstitial").GetComponent<InterstitalAD>();

        counter = 0;

        // These counters are raised later by StopController and SignalSwitch.
        PlayerPrefs.SetInt("Stop", 0);
        PlayerPrefs.SetInt("Traffic", 0);

        // Static fields keep their values across scene loads, so each value is reset here for the
        // new run.
        Accl = angle = 0;
        Constant.isDoorOpen = false;

        SideIndicatorRight = SideIndicatorLeft = GearDown= HandBreak = false;

        mBackAudio.Stop();

        mPlusPoint.gameObject.SetActive(false);
        mMinusPoint.gameObject.SetActive(false);

        // Must run before any OnUpdate, which counts down from the Total_Time_Level set here.
        OnInIt();


        mImg_BackSelec.gameObject.SetActive(false);
        // The inspector reference is replaced by the scene object named "BreakLight", which stays
        // hidden until the hand brake is held.
        mBreakLight = GameObject.Find("BreakLight");
        mBreakLight.gameObject.SetActive(false);
       
    }

    void Update() {

        if(Constant.isGameStart) { OnUpdate();}
        
        else {

            if (Constant.isDoorOpen) {

                // isSoundOn acts as a latch, so the door sound and back-selection image start once
                // per door opening rather than every frame. OnClickOpenDoor clears it.
                if(!Constant.isSoundOn) {
                    mImg_BackSelec.gameObject.SetActive(true);
                    mDoorSound.Play();
                    Constant.isSoundOn = true;
                }

                mImg_DoorClose.gameObject.SetActive(false);
                mImg_DoorOpen.gameObject.SetActive(true);

            }

            else if (!Constant.isDoorOpen) {

                mImg_DoorClose.gameObject.SetActive(true);
                mImg_DoorOpen.gameObject.SetActive(false);
            }

            // Holds the bus still while the game is not started, even if the accelerator is held.
            Accl = 0;
        }
    }

    void OnUpdate() {

        angle = _steeringWheel.GetClampedValue();

        if (!GearDown) {

            mImg_GearDown.gameObject.SetActive(false);
            mImg_GearUp.gameObject.SetActive(true);
        }

        else {

            mImg_GearDown.gameObject.SetActive(true);
            mImg_GearUp.gameObject.SetActive(false);
        }

        if (HandBreak) {
            mBreakLight.gameObject.SetActive(true);
        }
        else {
            mBreakLight.gameObject.SetActive(false);
        }

        // Example: limit 180 and timer 45.3 give final_timer 134.7, rounded to 135 seconds, so
        // minutes 2 and seconds 15, shown as "02:15".
        timer += Time.deltaTime;
        final_timer = Total_Time_Level - timer;

        // Both values come from the rounded remaining time, so 59.6 s shows as "01:00" rather than
        // "00:60".
        minutes = Mathf.Floor(Mathf.RoundToInt(final_timer) / 60f);
        seconds = Mathf.RoundToInt(final_timer)%60;

        // Time running out stores Over=1 and Win=1, the same values as leaving through the menu,
        // and then loads the menu scene.
        if (final_timer <= 0) {

            PlayerPrefs.SetInt("Over", 1);
            PlayerPrefs.SetInt("Win", 1);

            Application.LoadLevel("Menu");
            mInterstital.ShowInterstitial();
        }

        // From ten minutes up, the minutes get no leading zero.
        if (minutes >= 10) {
            TimeText.text = (minutes + ":" + Mathf.RoundToInt(seconds));
        }

        else {

            // Below ten minutes, the minutes get a leading zero. For example, 125 s gives minutes
            // 2 and seconds 5, and the last branch shows "02:05".
            if (Mathf.RoundToInt(seconds) >= 10) {
                TimeText.text = ("0" + minutes + ":" + Mathf.RoundToInt(seconds));
            }

            else {
                TimeText.text = ("0" + minutes + ":0" + Mathf.RoundToInt(seconds));
            }

        }

        // SignalSwitch raises this flag. It is cleared at once, so each raise plays the animation
        // only once.
        if (Constant.GetPlusPoint) {

            print("GetPlusPoint");
            Constant.GetPlusPoint = false;

     

            mPlusPoint.gameObject.SetActive(true);
            mPlusAnimator.SetTrigger("PlayMe");

            StartCoroutine(StopPlusAnimation());
        }

        if (Constant.GetMinusPoint) {
            print("GetMinisPoint");
            Constant.GetMinusPoint = false;

            

            mMinusPoint.gameObject.SetActive(true);
            mMinusAnimator.SetTrigger("PlayMe");
            StartCoroutine(StopMinusAnimation());
        }

        // Keeps the door buttons matching Constant.isDoorOpen while driving, as Update does while
        // stopped.
        if (Constant.isDoorOpen) {

            mImg_DoorClose.gameObject.SetActive(false);
            mImg_DoorOpen.gameObject.SetActive(true);

        }

        else if (!Constant.isDoorOpen) {

            mImg_DoorClose.gameObject.SetActive(true);
            mImg_DoorOpen.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the badge 5 s after it is shown. A second point within those 5 s starts another
    /// coroutine, and the earlier one still hides the badge at its own time.
    /// </summary>
    IEnumerator StopPlusAnimation() {
        yield return new WaitForSeconds(5);
        mPlusPoint.gameObject.SetActive(false);
    }

    IEnumerator StopMinusAnimation() {
        yield return new WaitForSeconds(5);
        mMinusPoint.gameObject.SetActive(false);
    }

    /// <summary>
    /// The direction is fixed at press time. Changing gear while holding the button does not change
    /// Accl until the next press.
    /// </summary>
    public void AcclButton_PressDown() {

        if (!GearDown) {
            Accl = 1;
        }
        else {
        
            Accl = -1;

        }
    }

    public void AcclButton_PressUp() {
        Accl = 0;
    }

    /// <summary>
    /// Held only while the button is down. OnUpdate shows the brake light from this flag.
    /// </summary>
    public void BreakButton_PressDown() {
        
        HandBreak = true;

    }

    public void BreakButton_PressUp() {
        HandBreak = false;
    }

    /// <summary>
    /// The back audio plays for as long as reverse is selected.
    /// </summary>
    public void GearChange() {

        GearDown = !GearDown;
        if(GearDown) {
            mBackAudio.Play();
        }
        else {    
            mBackAudio.Stop();
        }
    }

    /// <summary>
    /// Acts only during a door-open pause. It stops the door sound, clears the sound latch and sets
    /// isGameStart, so Update resumes calling OnUpdate.
    /// </summary>
    public void OnClickOpenDoor() {

        if(Constant.isDoorOpen) {

            mDoorSound.Stop();
            mImg_BackSelec.gameObject.SetActive(false);
            Constant.isSoundOn = false;
            Constant.isGameStart = true;
            Constant.isDoorOpen = false;
            mOpenDoor.Play();
        }

    }

    /// <summary>
    /// A timeScale of 0 makes Time.deltaTime 0, which freezes the countdown in OnUpdate.
    /// </summary>
    public void OnPauseClick() {

        Time.timeScale = 0;

        mPauseAnimator.SetBool("Up", false);
        mPauseAnimator.SetBool("Down", true);

        mPauseScreen.gameObject.SetActive(true);
    }

    public void OnHornClick() {
       
        mHornSound.Play();
    }

    /// <summary>
    /// timeScale persists across scene loads, so it is restored before the menu loads.
    /// </summary>
    public void OnMenuClick() {

        PlayerPrefs.SetInt("Over", 1);
        PlayerPrefs.SetInt("Win", 1);

        Time.timeScale = 1;
        Application.LoadLevel("Menu");
        mInterstital.ShowInterstitial();
    }

    /// <summary>
    /// Flips the animator bools back and restores time. mPauseScreen stays active.
    /// </summary>
    public void OnResumeClick() {
        Time.timeScale = 1;

        mPauseAnimator.SetBool("Down", false);
        mPauseAnimator.SetBool("Up", true);
    }

    /// <summary>
    /// Maps "currentlevel" 1 to 21 to the stop target and the time limit in seconds. Any other
    /// value leaves both unchanged.
    /// </summary>
    void OnInIt() {
        switch (PlayerPrefs.GetInt("currentlevel")) {

            case 1:
                Constant.Current_Stop = Constant.Level_Stop_1;
                Total_Time_Level = 180;
                break;
            case 2:
                Constant.Current_Stop = Constant.Level_Stop_2;
                Total_Time_Level = 240;
                break;
            case 3:
                Constant.Current_Stop = Constant.Level_Stop_3;
                Total_Time_Level = 300;
                break;
            case 4:
                Constant.Current_Stop = Constant.Level_Stop_4;
                Total_Time_Level = 240;
                break;
            case 5:
                Constant.Current_Stop = Constant.Level_Stop_5;
                Total_Time_Level = 360;
                break;
            case 6:
                Constant.Current_Stop = Constant.Level_Stop_6;
                Total_Time_Level = 480;
                break;
            case 7:
                Constant.Current_Stop = Constant.Level_Stop_7;
                Total_Time_Level = 360;
                break;
            case 8:
                Constant.Current_Stop = Constant.Level_Stop_8;
                Total_Time_Level = 420;
                break;
            case 9:
                Constant.Current_Stop = Constant.Level_Stop_9;
                Total_Time_Level = 300;
                break;
            case 10:
                Constant.Current_Stop = Constant.Level_Stop_10;
                Total_Time_Level = 540;
                break;
            case 11:
                Constant.Current_Stop = Constant.Level_Stop_11;
                Total_Time_Level = 480;
                break;
            case 12:
                Constant.Current_Stop = Constant.Level_Stop_12;
                Total_Time_Level = 480;
                break;
            case 13:
                Constant.Current_Stop = Constant.Level_Stop_13;
                Total_Time_Level = 540;
                break;
            case 14:
                Constant.Current_Stop = Constant.Level_Stop_14;
                Total_Time_Level = 420;
                break;
            case 15:
                Constant.Current_Stop = Constant.Level_Stop_15;
                Total_Time_Level = 360;
                break;
            case 16:
                Constant.Current_Stop = Constant.Level_Stop_16;
                Total_Time_Level = 540;
                break;
            case 17:
                Constant.Current_Stop = Constant.Level_Stop_17;
                Total_Time_Level = 600;
                break;
            case 18:
                Constant.Current_Stop = Constant.Level_Stop_18;
                Total_Time_Level = 600;
                break;
            case 19:
                Constant.Current_Stop = Constant.Level_Stop_19;
                Total_Time_Level = 600;
                break;
            case 20:
                Constant.Current_Stop = Constant.Level_Stop_20;
                Total_Time_Level = 600;
                break;
            case 21:
                Constant.Current_Stop = Constant.Level_Stop_21;
                Total_Time_Level = 600;
                break;
        }

    }
}
