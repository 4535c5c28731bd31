/*
 * Same timed progress bar as Loading, but when it is full it switches GameManager to the menu
 * screen (2) instead of loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {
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
            loadingBar.fillAmount += 1.0f / loadingTime * Time.deltaTime;
        }
        if (loadingBar.fillAmount == 1)
        {
            // Written again on every frame for as long as the bar stays full.
            Constant.GameScreen = 2;
        }
        percent.text = (loadingBar.fillAmount * 100).ToString("f0");
    }
}
