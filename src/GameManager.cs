/*
 * Switches screens and shows ads for the scene, using shared static state in Constant. Each frame
 * it first handles the one-shot interstitial and reward requests that other scripts raise. It then
 * reads Constant.GameScreen, turns on one canvas/object pair, turns off the rest, and shows or
 * hides the banner to suit that screen. Other scripts change screens only by writing
 * Constant.GameScreen, so a change takes effect on the next Update. Start must run first: it finds
 * the three ad components by object name and picks the opening screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Parallel to mObj: index N - 1 holds the canvas for screen N. The loops run over
    /// mCanvasObj.Length and index mObj with the same i, so mObj needs at least as many entries.
    /// </summary>
    public GameObject[] mCanvasObj;
    public GameObject[] mObj;

	InterstitalAD mInterstital;
	BannerAd mBannerAd;
	RewardAD mReward;

	// Use this for initialization
	void Start () {
		// Looked up by object name, so objects named Interstitial, Reward and Banner must be in
		// the scene before Update or the screen cases use these components.
		mInterstital = GameObject.Find ("Interstitial").GetComponent<InterstitalAD> ();
		mReward = GameObject.Find ("Reward").GetComponent<RewardAD> ();
		mBannerAd = GameObject.Find ("Banner").GetComponent<BannerAd> ();

        // Everything starts hidden; the first Update then turns on the pair for the chosen screen.
        for (int i = 0; i < mCanvasObj.Length; i++)
        {
            mCanvasObj[i].gameObject.SetActive(false);
            mObj[i].gameObject.SetActive(false);
        }
		// A saved Over flag of 1 opens on the game-over screen (5) instead of the logo screen. The
		// flag is cleared here, so the next start goes back to the logo.
		if (PlayerPrefs.GetInt ("Over") == 1) {
			Constant.GameScreen = 5;
			PlayerPrefs.SetInt ("Over", 0);
			mBannerAd.OnShow ();
		} else {
			Constant.GameScreen = 1;
		}
	}

    void Update()
    {
		// Each request flag is cleared after one show, so setting it from anywhere triggers a
		// single ad on the next frame.
		if (Constant.is_InterstitalShow == true) {
			mInterstital.ShowInterstitial ();
			Constant.is_InterstitalShow = false;
		}

		if (Constant.is_RewardShow == true) {
			mReward.ShowRewardBasedVideo ();
			Constant.is_RewardShow = false;
		}
        // Screen number N shows the pair at index N - 1; an unlisted number leaves the current
        // screens as they are.
        switch (Constant.GameScreen)
        {
            case 1://logo
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 0)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
                break;

            case 2: //menu
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 1)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				mBannerAd.OnShow ();
				// Pressing Escape on the menu goes to the level screen (6) and asks for an
				// interstitial.
				if (Input.GetKeyDown (KeyCode.Escape)) 
				{
					Constant.GameScreen = 6;
					Constant.is_InterstitalShow = true;
				}
                break;

            case 3: //game
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 2)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				mBannerAd.OnShow ();
                break;

            case 7: //info
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 6)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				mBannerAd.OnShow ();
                break;
            case 8: // sellect
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 7)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				mBannerAd.OnShow ();
                break;
            case 4: // garage
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 3)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				// The banner is hidden on the garage and level screens (4 and 6) and shown on
				// every other screen handled here.
				mBannerAd.OnHide ();
                break;
            case 5: //gameover
                for (int i = 0; i < mCanvasObj.Length; i++)
                {
                    if (i == 4)
                    {
                        mCanvasObj[i].gameObject.SetActive(true);
                        mObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        mCanvasObj[i].gameObject.SetActive(false);
                        mObj[i].gameObject.SetActive(false);
                    }
                }
				mBannerAd.OnShow ();
                break;
			case 6: //level
				for (int i = 0; i < mCanvasObj.Length; i++)
				{
					if (i == 5)
					{
						mCanvasObj[i].gameObject.SetActive(true);
						mObj[i].gameObject.SetActive(true);
					}
					else
					{
						mCanvasObj[i].gameObject.SetActive(false);
						mObj[i].gameObject.SetActive(false);
					}
				}
				mBannerAd.OnHide ();
				break;
        }
    }

    /// <summary>
    /// Steps back one screen number, e.g. from 3 (game) to 2 (menu). From 1 it reaches 0, which no
    /// case handles, so the visible screens stay as they are. A value of 0 is left unchanged.
    /// </summary>
    public void BackButton()
    {
        if (Constant.GameScreen != 0)
        {
            Constant.GameScreen--;
        }
    }


}
