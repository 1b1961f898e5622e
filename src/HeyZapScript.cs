/*
 * Publishes the awakened instance statically and turns each call into an ad display: a banner, an
 * interstitial under the default or chartboost tag, or an incentivized video.
 */
using UnityEngine;
using Heyzap;

public class HeyZapScript : MonoBehaviour {
	public static HeyZapScript HZS;

	void Awake ()
	{
		HZS = this;
	}

	public void ShowBanner ()
	{
		HZBannerAd.Show ();
	}

	public void ShowInterstitial ()
	{
		HZInterstitialAd.Show ();
	}

	/// <summary>
	/// The incentivized ad, whose listener UI_Controller.RewardOnAdWatch sets.
	/// </summary>
	public void ShowVideo ()
	{
		HZIncentivizedAd.Show ();
	}

	public void ShowChartboostAd ()
	{
		HZInterstitialAd.Show ("chartboost");
	}
}
