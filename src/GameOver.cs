/*
 * Works out and shows the coin reward on the game-over screen, and offers buttons that change
 * screens or request ads. Start reads the outcome saved under Win, fills coins, adds the total to
 * the saved CoinT balance and resets Win to 0 so the reward is granted once. Update then copies
 * coins into the five text fields every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public Text StopConverdText;
    public Text TrafficSignal;
    public Text Passenger;
    public Text DriveComple;
    public Text TotatCoin;
    /// <summary>
    /// Five slots: stop reward, traffic reward, passenger reward, completion bonus and total, so
    /// the array needs a length of at least 5.
    /// </summary>
    public int[] coins;
    public Image[] mImg_Tag;

    // Use this for initialization
    void Start () {
        // Win values 1 and 2 differ only in which tag image shows and in the completion bonus.
        // Example: Stop 3 and Traffic 4 give 150, 80, (3+4)*5 = 35 and bonus 0, for a total of
        // 265. With Win 2 the 5000 bonus makes it 5265.
        if (PlayerPrefs.GetInt("Win") == 1)
        {
            mImg_Tag[0].gameObject.SetActive(true);
            mImg_Tag[1].gameObject.SetActive(false);


            coins[0] = PlayerPrefs.GetInt("Stop") * 50;
            coins[1] = PlayerPrefs.GetInt("Traffic") * 20;
            coins[2] = (PlayerPrefs.GetInt("Stop") + PlayerPrefs.GetInt("Traffic")) * 5;
            coins[3] = 0;
            coins[4] = coins[0] + coins[1] + coins[2] + coins[3];

            PlayerPrefs.SetInt("CoinT", PlayerPrefs.GetInt("CoinT") + coins[4]);
        }
        else if (PlayerPrefs.GetInt("Win") == 2)
        {
            mImg_Tag[1].gameObject.SetActive(true);
            mImg_Tag[0].gameObject.SetActive(false);

            coins[0] = PlayerPrefs.GetInt("Stop") * 50;
            coins[1] = PlayerPrefs.GetInt("Traffic") * 20;
            coins[2] = (PlayerPrefs.GetInt("Stop") + PlayerPrefs.GetInt("Traffic")) * 5;
            coins[3] = 5000;
            coins[4] = coins[0] + coins[1] + coins[2] + coins[3];

            PlayerPrefs.SetInt("CoinT", PlayerPrefs.GetInt("CoinT") + coins[4]);
        }
        // Any other Win value skips the award and leaves coins at its Inspector values.
        PlayerPrefs.SetInt("Win", 0);
    }
	
	// Update is called once per frame
	void Update () {
        StopConverdText.text = coins[0] + string.Empty;
        TrafficSignal.text = coins[1] + string.Empty;
        Passenger.text = coins[2] + string.Empty;
        DriveComple.text = coins[3] + string.Empty;
        TotatCoin.text = coins[4] + string.Empty;
    }

    public void OnMenuClick()
    {
		// The menu and replay buttons raise the interstitial flag, which GameManager handles on
		// its next Update.
		Constant.is_InterstitalShow = true;
        Constant.GameScreen = 2;
    }

    public void OnReplayClick()
    {
		Constant.is_InterstitalShow = true;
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
        // Goes to the game screen without an ad request, unlike OnReplayClick.
        Constant.GameScreen = 3;
    }
    public void OnFreeCoinsClick()
    {
		Constant.is_RewardShow = true;
    }
    
}
