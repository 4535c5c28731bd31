/*
 * Spawns the level prefab at y -6. The index is "currentlevel" minus 1, so level 1 uses element 0.
 * After 0.3 s the code finds "Positionbus" and spawns the bus chosen by the zero-based
 * "CurrentPlayer" at that object's x and z, at height 1 and with its rotation.
 */
using UnityEngine;
using System.Collections;

public class PlayerInitiate : MonoBehaviour {

    public GameObject[] mPlayer_Prefb;
    public GameObject[] mLevel_Prefb;
    public GameObject mPositionBus;
    // Use this for initialization
    IEnumerator Start () {

      Instantiate(mLevel_Prefb[PlayerPrefs.GetInt("currentlevel")-1], new Vector3(0, -6, 0), Quaternion.identity);

        yield return new WaitForSeconds(0.3f);

        for (int x = 0; x < mLevel_Prefb.Length; x++) {
            mPositionBus = GameObject.Find("Positionbus");
        }

       Instantiate(mPlayer_Prefb[PlayerPrefs.GetInt("CurrentPlayer")], new Vector3(mPositionBus.transform.position.x, 1, mPositionBus.transform.position.z), mPositionBus.transform.rotation);

    }
}
