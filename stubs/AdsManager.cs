// Stand-in for the game's ad layer (AdsManager): the ad networks are not rebuilt here. Each call
// prints which ad was asked for; no ad is shown and no reward is granted.
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	void Ask([CallerMemberName] string ad = null)
	{
		Debug.Log("AdsManager: " + ad);
	}

	public void hideBanner() { Ask(); }

	public void hideBanner2() { Ask(); }

	public void HideAdmobInterstitial() { Ask(); }

	public void showUnityAdmob() { Ask(); }

	public void showBanner() { Ask(); }

	public void showSmartBanner() { Ask(); }

	public void ShowInterstitail() { Ask(); }

	public void showHeyzap() { Ask(); }

	public void showRewardedUnityorAplovin() { Ask(); }

	public void ShowRewardBasedVideo() { Ask(); }
}
