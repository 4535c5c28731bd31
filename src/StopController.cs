/*
 * Completes a bus stop when every StopCollision in mStop reports the player at the same time. It
 * adds one to "Stop" and to Constant.Totatl_Stop, then destroys its own object. Reaching
 * Constant.Current_Stop ends the level as a win. Otherwise the code sets isDoorOpen and clears
 * isGameStart, and PlayerController handles the door pause until the door is closed.
 */
using UnityEngine;

using UnityEngine.UI;

public class StopController : MonoBehaviour {

    public StopCollision[] mStop;

    int stop;

    private InterstitalAD mInterstital;

    // Use this for initialization
    void Start () {

        stop = 0;
        Constant.isDoorOpen = false;
        Constant.Totatl_Stop = 0;

        mInterstital = GameObject.Find("Interstitial").GetComponent<InterstitalAD>();

	}

    // Update is called once per frame
    void Update() {

        // Counts the sensors touched this frame. stop is zeroed at the end of every Update, so the
        // count never carries over to the next frame.
        foreach(StopCollision i in mStop){
            if(i.isCollision){
                stop++;
            }
        }

        if(stop == mStop.Length){

           PlayerPrefs.SetInt("Stop",PlayerPrefs.GetInt("Stop")+1);
            // Destroy takes effect after the current frame, so the rest of this Update still runs.
            Destroy(this.gameObject);
          
            Constant.Totatl_Stop += 1;

            if(Constant.Totatl_Stop == Constant.Current_Stop){

                // Unlocks a level only when playing the highest open one. For example, with
                // openlevel 3 and currentlevel 3, openlevel becomes 4. Replaying level 2 changes
                // nothing.
                if(PlayerPrefs.GetInt("openlevel")== PlayerPrefs.GetInt("currentlevel")){


                    int Addedlevel = PlayerPrefs.GetInt("openlevel") +1;
                    PlayerPrefs.SetInt("openlevel" , Addedlevel);
                }


                PlayerPrefs.SetInt("Over",1);
                // Win is 2 here, while timeout and the menu button store 1.
                PlayerPrefs.SetInt("Win",2);
                Application.LoadLevel("Menu");

                mInterstital.ShowInterstitial();


            }
            else{


                Constant.isDoorOpen = true;
                Constant.isGameStart = false;

            }
        }
        stop = 0;
    }
}
