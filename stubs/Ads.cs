// Stand-ins for the ad plug-in's three behaviours (interstitial, rewarded video, banner). No ad service runs
// here: each prints what it would show, and the rewarded video pays no reward.
using System;
using UnityEngine;

public class InterstitalAD : MonoBehaviour {
	public void ShowInterstitial() { Console.WriteLine("ad: interstitial shown"); }
}

public class RewardAD : MonoBehaviour {
	public void ShowRewardBasedVideo() { Console.WriteLine("ad: rewarded video shown"); }
}

// Prints only when the banner changes.
public class BannerAd : MonoBehaviour {
	bool mShown;

	public void OnShow() {
		if (!mShown) Console.WriteLine("ad: banner shown");
		mShown = true;
	}

	public void OnHide() {
		if (mShown) Console.WriteLine("ad: banner hidden");
		mShown = false;
	}
}
