/*
 * Shows only the info object for the level saved under currentlevel; level 1 shows mInfo[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoShow : MonoBehaviour {
    public GameObject[] mInfo;



	// Use this for initialization
	void Start () {
        for (int i = 0; i < mInfo.Length; i++)
        {
            mInfo[i].gameObject.SetActive(false);
        }
        mInfo[PlayerPrefs.GetInt("currentlevel")-1].gameObject.SetActive(true);
	}
}
