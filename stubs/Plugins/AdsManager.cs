// Stands in for the ad networks' plug-in: it shows nothing and logs what would show or hide. The real one lives in the
// game's first scene, which this code does not hold, so Instance is always there. A rewarded video counts as watched
// to its end.
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance { get; } = new AdsManager();

	public void showBanner () {
		Debug.Log("Ads: banner shown");
	}

	public void hideBanner () {
		Debug.Log("Ads: banner hidden");
	}

	public void showNativeAds (string size) {
		Debug.Log("Ads: " + size + " native ad shown");
	}

	public void hideLargeNativeAd () {
		Debug.Log("Ads: large native ad hidden");
	}

	public void showUnityHeyzap () {
		Debug.Log("Ads: pause interstitial shown");
	}

	public void showHeyzapUnityApplovin () {
		Debug.Log("Ads: level failed interstitial shown");
	}

	public void showUnityApplovinAdmob () {
		Debug.Log("Ads: level complete interstitial shown");
	}

	public void ShowInterstitail () {
		Debug.Log("Ads: interstitial shown");
	}

	public void showRewardedUnityApplovin () {
		Debug.Log("Ads: rewarded video shown and watched to its end");
		ReviveCancelManagerCS.instance.grant_revive();
	}
}
