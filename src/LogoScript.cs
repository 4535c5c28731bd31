/*
 * OnFinish shows an ad image, using the sprite from ReadText when one is returned, together with
 * an exit image; OnChange loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TheNextFlow.UnityPlugins;

public class LogoScript : MonoBehaviour {
	public ReadText mReadFront;
	public Image mImg_Ad;
	public Image mImg_Exit;

    // Use this for initialization
    void Start () {
	
	}
    public void OnFinish()
    {
		if (mReadFront.LoadImage () != null) {
			mImg_Ad.sprite = mReadFront.LoadImage ();
		}

		mImg_Ad.gameObject.SetActive (true);
		mImg_Exit.gameObject.SetActive (true);
        
    }
    public void OnChange()
    {
        Application.LoadLevel("Menu");   
    }

}
