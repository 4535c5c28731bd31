/*
 * Lets the player browse three vehicles, buy locked ones with saved coins and move on to level
 * select. Ownership lives in Car_Purches and is saved under Purches0 to Purches2. Update rereads
 * the CoinT balance every frame and, from the current index, sets the price label and shows either
 * Buy or Next. The arrow methods change the index and ChangeJeep shows that vehicle. BuyButton
 * opens a native dialog whose callbacks later spend coins or raise the reward flag.
 */
using UnityEngine;
using UnityEngine.UI;
using TheNextFlow.UnityPlugins;

/// <summary>
/// Vehicle picker: mCurrentPlayer is the index of the shown vehicle (0 to 2), and buying spends the
/// saved "CoinT" balance.
/// </summary>
public class GarageScript : MonoBehaviour {
    /// <summary>
    /// Three vehicles are expected; every loop and index here assumes entries 0 to 2.
    /// </summary>
    public GameObject[] mPlayer;

    /// <summary>
    /// Position of vehicle 0 at Start; ChangeJeep moves each vehicle it shows to this spot.
    /// </summary>
    private Vector3 point;
    private int mCurrentPlayer;
    private int Total_Coin;
    private Renderer rend;

    float speedMod = 1.0f;
	public Button mNext_Btn;
    public Button mBuy_Btn;
    public AudioSource mAudioButton;
    public Image[] myImage;
	public Image[] powerImage;

    public Text coin_show;
    public Text Item_Prise;
	public Text mTotalCoinText;

    /// <summary>
    /// 1 means locked and for sale, 0 means owned; vehicle 0 starts owned. Car_Price holds the
    /// matching price in coins.
    /// </summary>
    private int[] Car_Purches = new int[] { 0, 1, 1 };
    private int[] Car_Price = new int[] { 0, 20000, 30000 };


    void Start()
    {
        point = mPlayer[0].transform.position;
        Total_Coin = PlayerPrefs.GetInt("CoinT");
        // Fi shows that the defaults were saved once, so later runs load the saved ownership
        // instead of these defaults.
        if (PlayerPrefs.GetInt("Fi") == 1)
        {
            Car_Purches[0] = PlayerPrefs.GetInt("Purches0");
            Car_Purches[1] = PlayerPrefs.GetInt("Purches1");
            Car_Purches[2] = PlayerPrefs.GetInt("Purches2");
        }
        else
        {
            PlayerPrefs.SetInt("Fi", 1);
            PlayerPrefs.SetInt("Purches0", Car_Purches[0]);
            PlayerPrefs.SetInt("Purches1", Car_Purches[1]);
            PlayerPrefs.SetInt("Purches2", Car_Purches[2]);
        }
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                mPlayer[i].SetActive(true);
            }
            else
            {
                mPlayer[i].SetActive(false);
            }
        }
    }
    void Update()
    {
        
        Total_Coin = PlayerPrefs.GetInt("CoinT");
        for (int i = 0; i < 3; i++)
        {
            // Both images appear only for the current vehicle, and only while it is locked.
            if (Car_Purches[i] != 0 && i == mCurrentPlayer)
            {
                myImage[i].gameObject.SetActive(true);
				powerImage[i].gameObject.SetActive(true);
            }
            else
            {
                myImage[i].gameObject.SetActive(false);
				powerImage[i].gameObject.SetActive(false);
            }
        }
        coin_show.text = Total_Coin + string.Empty;
        // An owned vehicle's price is set to zero, so the check below shows Next instead of Buy.
        // Example: after vehicle 1 is bought its price becomes 0 and Next appears.
        if (Car_Purches[mCurrentPlayer] != 0)
        {
            Item_Prise.text = Car_Price[mCurrentPlayer] + string.Empty;
        }
        else if (Car_Purches[mCurrentPlayer] == 0)
        {
            Car_Price[mCurrentPlayer] = 0;
            Item_Prise.text = Car_Price[mCurrentPlayer] + string.Empty;
        }
        if (Car_Price[mCurrentPlayer] == 0)
        {
            mNext_Btn.gameObject.SetActive(true);
            mBuy_Btn.gameObject.SetActive(false);
        }
        else
        {
            mNext_Btn.gameObject.SetActive(false);
            mBuy_Btn.gameObject.SetActive(true);
        }

        mTotalCoinText.text = PlayerPrefs.GetInt("CoinT") + string.Empty;

    }


    /// <summary>
    /// Moves to the next vehicle and stops at 2 rather than wrapping round; DownColor likewise
    /// stops at 0.
    /// </summary>
    public void UpColor()
    {
        mCurrentPlayer++;
        if (mCurrentPlayer > 2)
        {
            mCurrentPlayer = 2;
        }
        mAudioButton.Play();
        ChangeJeep(mCurrentPlayer);
    }
    public void DownColor()
    {
        mCurrentPlayer--;
        if (mCurrentPlayer < 0)
        {
            mCurrentPlayer = 0;
        }
        mAudioButton.Play();
        ChangeJeep(mCurrentPlayer);
    }
    public void ChangeJeep(int player)
    {
        for (int i = 0; i < 3; i++)
        {
            if (player == i)
            {
                mPlayer[i].SetActive(true);
                mPlayer[i].transform.position = point;
            }
            else
            {
                mPlayer[i].SetActive(false);
            }
        }
    }


    

    public void BackClick()
    {
        Constant.GameScreen = 2;
		Constant.is_InterstitalShow = true;
    }
    public void NextButton()
    {
        // Saves the chosen index under CurrentPlayer before going to the level screen (6).
        PlayerPrefs.SetInt("CurrentPlayer", mCurrentPlayer);
        mAudioButton.Play();
        Constant.GameScreen = 6;
    }
    public void BuyButton()
    {
        // Only a locked vehicle can be bought. The balance check uses Total_Coin as Update last
        // read it.
        if (Car_Purches[mCurrentPlayer] == 1)
        {
            // Example: a balance of 25000 against a price of 20000 passes; confirming saves 5000
            // and marks the vehicle owned.
            if (Total_Coin >= Car_Price[mCurrentPlayer])
            {
                MobileNativePopups.OpenAlertDialog("Alert!", "Are You Sure Want To Purches This Player.", "Yes", "No",
                        //positive
                        () =>
                        {
                            // Runs later, when Yes is pressed, so it uses whatever mCurrentPlayer holds at
                            // that moment.
                            Total_Coin -= Car_Price[mCurrentPlayer];
                            PlayerPrefs.SetInt("CoinT", Total_Coin);
                            Car_Purches[mCurrentPlayer] = 0;
                            Car_Price[mCurrentPlayer] = 0;
                            PlayerPrefs.SetInt("Purches" + mCurrentPlayer, Car_Purches[mCurrentPlayer]);

                        },
                //negative
                            () =>
                            {
                                Debug.Log("Cancel was pressed");
                            }
                    );

                mAudioButton.Play();
            }
            else
            {
                // Not enough coins: the second button raises the reward flag, which GameManager
                // turns into a rewarded ad.
                MobileNativePopups.OpenAlertDialog("Alert Message!", "You Don't Have Enough Coin To Purches This Player.", "Ok", "Watch Ad & Get Coin",
                        //positive
                        () =>
                        {
                            Debug.Log("Accept was pressed");
                        },
                //negative
                            () =>
                            {
								Constant.is_RewardShow = true;	
                                
                            }
						);
            }
        }
    }
    public void okButton()
    {

    }
    public void closeButton()
    {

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
        Constant.GameScreen = 2;
    }
    public void OnFreeCoinsClick()
    {
		Constant.is_RewardShow = true;
    }
}
