/*
 * Shows each level button as open or locked from the saved openlevel count, shows the coin balance
 * and moves to the game screen when a level is picked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScript : MonoBehaviour {

    int OpenLevel;
	public Button[] mOpenButton;
    public Button[] mLockButton;

    public Text mTotalCoinText;

	// Use this for initialization
	void Start () {
        // A missing or zero value means a fresh start, so level 1 is opened and saved. OpenLevel
        // is read only here, so a later change shows up on the next Start.
        OpenLevel = PlayerPrefs.GetInt("openlevel");
        if (OpenLevel == 0)
        {
            OpenLevel = 1;
            PlayerPrefs.SetInt("openlevel", OpenLevel);
        }
	}
    void Update()
    {
        // The first OpenLevel buttons are open; e.g. OpenLevel 3 opens indices 0 to 2 and locks
        // the rest. mLockButton is indexed in parallel.
        for (int i = 0; i < mOpenButton.Length; i++)
        {
            if (i < OpenLevel)
            {
                mOpenButton[i].gameObject.SetActive(true);
                mLockButton[i].gameObject.SetActive(false);
            }
            else
            {
                mOpenButton[i].gameObject.SetActive(false);
                mLockButton[i].gameObject.SetActive(true);
            }
        }

        mTotalCoinText.text = PlayerPrefs.GetInt("CoinT") + string.Empty;
    }

    public void BackClick()
    {
        Constant.GameScreen = 3;
		Constant.is_InterstitalShow = true;
    }
    public void onClickLevel(int levelid)
    {
		Constant.is_InterstitalShow = true;
        // Saves the level number, which InfoShow reads back as index levelid - 1.
        PlayerPrefs.SetInt("currentlevel", levelid);
        Constant.GameScreen = 3;
    }
    public void OnMoreClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }


    public void OnRateClick()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bussimulator");
    }


    public void OnBackClick()
    {
		Constant.is_InterstitalShow = true;
        Constant.GameScreen = 6;
    }
    public void OnFreeCoinsClick()
    {
		Constant.is_RewardShow = true;
    }
}
