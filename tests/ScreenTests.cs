/*
 * Checks the menu, logo, splash, garage, level and result flows through the host's commands. Each
 * test opens the Menu or Logo scene on prepared PlayerPrefs, then sets Constant.GameScreen or
 * clicks buttons. It reads shown objects, texts and saved values, and counts printed ad, dialog,
 * URL and scene lines. Screens seen here are 1 logo, 2 menu, 3 loading, 4 garage and 6 level
 * select, and the Result helper opens the menu on a finished drive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest {

	[Fact]
	public void ScreensShowOnePairAndEscapeOpensTheLevelsWithOneInterstitial() {
		Screen(1);
		Assert.True(Shown("LogoScreen") && Shown("LogoView"));
		Assert.False(Shown("MenuScreen") || Shown("ResultScreen"));
		Constant.GameScreen = 2;
		Run("wait 0.04", "key Escape", "wait 0.1");
		Assert.True(Shown("LevelScreen") && Shown("LevelView"));
		Assert.False(Shown("MenuScreen"));
		Assert.Equal(1, Printed("ad: interstitial shown"));
		Assert.Equal(1, Printed("ad: banner hidden"));
	}

	[Fact]
	public void AfterADriveTheMenuOpensOnTheResultOnce() {
		// The Over flag opens the result screen, shows the banner and is reset to 0, so the result
		// appears only once.
		PlayerPrefs.SetInt("Over", 1);
		Engine.Load("Menu");
		Run("wait 0.04");
		Assert.True(Shown("ResultScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("Over"));
		Assert.Equal(1, Printed("ad: banner shown"));
	}

	[Fact]
	public void BannerHidesOnTheGarageAndLevelScreensAndBackStopsAtZero() {
		Screen(5);
		foreach (int screen in new[] { 4, 5, 6 }) {
			Constant.GameScreen = screen;
			Run("wait 0.04");
		}
		Assert.Equal(2, Printed("ad: banner hidden"));
		Constant.GameScreen = 1;
		Run("click GameManager BackButton", "click GameManager BackButton");
		Assert.Equal(0, Constant.GameScreen);
	}

	[Fact]
	public void LogoBarFillsThenOpensTheMenu() {
		Screen(1);
		Run("wait 1.5");
		float fill = Get<Image>("LogoBar").fillAmount;
		Assert.InRange(fill, 0.4f, 0.6f);
		Assert.Equal((fill * 100).ToString("f0"), Text("LogoPercent"));
		Run("wait 1.6");
		Assert.True(Shown("MenuScreen"));
		Assert.False(Shown("LogoScreen"));
	}

	[Fact]
	public void SplashShowsTheServedImageAndOpensItsLink() {
		// The served text is the file URL of splash.png, then '&', then the link. The test expects
		// a 64-pixel-wide sprite, which the stub WWW reads from the PNG header, and a click that
		// opens the link.
		Constant.SPLASH_URL = File("splash.txt", Promo("https://promo.test/splash"));
		Engine.Load("Logo");
		Run("wait 0.1", "click Logo OnFinish", "click Splash OnSplashClick");
		Assert.True(Shown("SplashAd") && Shown("SplashExit"));
		Assert.Equal(64, Get<Image>("SplashAd").sprite.texture.width);
		Assert.Equal(1, Printed("OpenURL: https://promo.test/splash"));
		Run("click Logo OnChange");
		Assert.Equal(1, Printed("scene: Menu"));
	}

	[Fact]
	public void SplashWithoutAnAnswerOpensTheOfflinePage() {
		Engine.Load("Logo");
		Run("wait 0.1", "click Logo OnFinish", "click Splash OnSplashClick");
		Assert.Null(Get<Image>("SplashAd").sprite);
		Assert.Equal(1, Printed("OpenURL: " + Constant.OFFLINE_SPLASH_URL));
	}

	[Fact]
	public void ExitAdOnTheMenuOpensItsLink() {
		Constant.EXIT_URL = File("exit.txt", Promo("https://promo.test/exit"));
		Screen(2);
		Run("wait 0.1", "click MenuScreen OnExitClick");
		Assert.Equal(1, Printed("OpenURL: https://promo.test/exit"));
	}

	[Fact]
	public void GarageBrowsesWithinItsEndsAndTheTurntableTurns() {
		Screen(4);
		Assert.Equal("0", Text("Price"));
		Assert.True(Shown("Next") && !Shown("Buy"));
		Assert.Equal(1, PlayerPrefs.GetInt("Fi"));
		Assert.Equal(1, PlayerPrefs.GetInt("Purches2"));
		Run("click GarageScreen UpColor");
		Assert.Equal("20000", Text("Price"));
		Assert.True(Shown("Buy") && Shown("Locked2") && Shown("Vehicle2") && !Shown("Vehicle1"));
		Run("click GarageScreen UpColor", "click GarageScreen UpColor");
		Assert.Equal("30000", Text("Price"));
		Run("click GarageScreen DownColor", "click GarageScreen DownColor", "click GarageScreen DownColor");
		Assert.Equal("0", Text("Price"));
		Assert.NotEqual(Quaternion.identity, Obj("GarageView").transform.rotation);
		Run("touch Began 300 100", "touch Ended 100 100");
		Assert.Equal(99, Get<PlayerRotation>("GarageView").Speed);
	}

	[Fact]
	public void GarageReadsSavedOwnership() {
		PlayerPrefs.SetInt("Fi", 1);
		PlayerPrefs.SetInt("Purches2", 1);
		Screen(4);
		Run("click GarageScreen UpColor");
		Assert.Equal("0", Text("Price"));
		Assert.True(Shown("Next"));
	}

	[Fact]
	public void BuyingAsksPaysAndSavesOrOffersAVideo() {
		PlayerPrefs.SetInt("CoinT", 25000);
		Screen(4);
		Run("click GarageScreen UpColor", "click GarageScreen BuyButton");
		Assert.Equal(1, Printed("dialog: Alert! | Are You Sure Want To Purches This Player. | [1] Yes [2] No"));
		Run("dialog 1");
		Assert.Equal(5000, PlayerPrefs.GetInt("CoinT"));
		Assert.Equal(0, PlayerPrefs.GetInt("Purches1"));
		Assert.True(Shown("Next"));
		Run("click GarageScreen UpColor", "click GarageScreen BuyButton", "dialog 2");
		Assert.Equal(5000, PlayerPrefs.GetInt("CoinT"));
		Assert.Equal(1, Printed("ad: rewarded video shown"));
		// After NextButton the level screen shows. BackClick returns to the menu with
		// CurrentPlayer saved as 2, the vehicle bought above.
		Run("click GarageScreen NextButton", "wait 0.04");
		Assert.True(Shown("LevelScreen"));
		Run("click GarageScreen OnMoreClick", "click GarageScreen BackClick", "wait 0.04");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentPlayer"));
		Assert.Equal(1, Printed("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio"));
		Assert.True(Shown("MenuScreen"));
	}

	[Fact]
	public void LevelSelectOpensLevelOneOnFirstRunAndStartsTheChosenLevel() {
		PlayerPrefs.SetInt("CoinT", 70);
		Screen(6);
		Assert.Equal(1, PlayerPrefs.GetInt("openlevel"));
		Assert.True(Shown("Level1") && Shown("LockedLevel2"));
		Assert.False(Shown("LockedLevel1") || Shown("Level2"));
		Assert.Equal("70", Text("LevelCoins"));
		Run("click LevelScreen onClickLevel 5", "wait 0.04");
		Assert.Equal(5, PlayerPrefs.GetInt("currentlevel"));
		Assert.True(Shown("LoadingScreen"));
	}

	[Fact]
	public void LevelSelectKeepsTheOpenedLevels() {
		PlayerPrefs.SetInt("openlevel", 3);
		Screen(6);
		Assert.True(Shown("Level3") && Shown("LockedLevel4") && !Shown("Level4"));
		Assert.Equal(3, PlayerPrefs.GetInt("openlevel"));
	}

	[Fact]
	public void LoadingShowsTheChosenLevelThenLoadsTheDrive() {
		PlayerPrefs.SetInt("currentlevel", 5);
		// The loading screen shows the info for currentlevel 5, and after 3.1 s the Vechils scene
		// loads.
		Screen(3);
		Assert.True(Shown("Info5"));
		Assert.False(Shown("Info1"));
		Run("wait 3.1");
		Assert.Equal(1, Printed("scene: Vechils"));
	}

	// The menu after a drive of 3 stops and 4 signals that ended with the given "Win".
	static void Result(int win) {
		PlayerPrefs.SetInt("Over", 1);
		PlayerPrefs.SetInt("Win", win);
		PlayerPrefs.SetInt("Stop", 3);
		PlayerPrefs.SetInt("Traffic", 4);
		Engine.Load("Menu");
		Run("wait 0.06");
	}

	[Fact]
	public void ResultPaysAFinishedDriveAndItsButtonsWork() {
		PlayerPrefs.SetInt("CoinT", 100);
		PlayerPrefs.SetInt("currentlevel", 1);
		Result(2);
		Assert.Equal(new[] { "150", "80", "35", "5000", "5265" }, new[] { Text("StopCoins"), Text("SignalCoins"), Text("PassengerCoins"), Text("DriveCoins"), Text("ResultCoins") });
		Assert.Equal(5365, PlayerPrefs.GetInt("CoinT"));
		Assert.True(Shown("Completed") && !Shown("TimeUp"));
		Run("click ResultScreen OnRateClick", "click ResultScreen OnReplayClick", "wait 0.04");
		Assert.Equal(1, Printed("OpenURL: https://play.google.com/store/apps/details?id=com.example.bussimulator"));
		Assert.Equal(1, Printed("ad: interstitial shown"));
		Assert.True(Shown("LoadingScreen"));
	}

	[Fact]
	public void ResultPaysATimedOutDriveWithoutBonusAndOnlyOnce() {
		Result(1);
		Assert.Equal("265", Text("ResultCoins"));
		Assert.True(Shown("TimeUp") && !Shown("Completed"));
		Result(0);
		Assert.Equal("0", Text("ResultCoins"));
		Assert.Equal(265, PlayerPrefs.GetInt("CoinT"));
	}
}
