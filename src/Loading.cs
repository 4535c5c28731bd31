/*
 * Fills a progress bar over loadingTime seconds, then loads the Vechils scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
    public float loadingTime;
    public Image loadingBar;
    public Text percent;

    // Use this for initialization
    void Start () {
        loadingBar.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (loadingBar.fillAmount <= 1)
        {
            // Adds deltaTime / loadingTime each frame; e.g. loadingTime 4 fills a quarter per
            // second. Image clamps fillAmount at 1, so the equality check below is reached.
            loadingBar.fillAmount += 1.0f / loadingTime * Time.deltaTime;
        }
        if (loadingBar.fillAmount == 1)
        {
            Application.LoadLevel("Vechils");
        }
        percent.text = (loadingBar.fillAmount * 100).ToString("f0");
    }
}
